/// <summary>
/// A new scene for each test, driven through the host's commands.
/// </summary>
public class SceneTests
{
    protected SceneHost host = new SceneHost();

    protected T Get<T>(string name)
    {
        return (T)(object)host.objects[name].components[0];
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }
}
