// Stand-ins for DOTween (DG.Tweening) and TextMesh Pro (TMPro): the scripts import these namespaces
// and call nothing in them.
namespace DG.Tweening
{
}

namespace TMPro
{
}
