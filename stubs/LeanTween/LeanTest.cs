// Stand-in for LeanTween's LeanTest (LeanTween is not here): it records expect() results and reports
// them, as LeanTester.cs reads them.
using UnityEngine;

public class LeanTest
{
    /// <summary>
    /// How many results make the run finished.
    /// </summary>
    public static int expected = 0;
    public static bool testsFinished = false;
    public static int passes, fails;

    public static void expect(bool didPass, string definition = "")
    {
        if (didPass) passes++;
        else fails++;
        if (passes + fails >= expected) testsFinished = true;
    }

    public static string formatB(string str)
    {
        return "<b>" + str + "</b>";
    }

    public static void overview()
    {
        Debug.Log("LeanTest overview: passed " + passes + ", failed " + fails);
    }
}
