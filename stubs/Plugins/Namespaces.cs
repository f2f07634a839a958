// Stand-ins for the namespaces of the HOTween and PlayMaker plug-ins: the scripts only name them in
// their using directives, so they are declared empty.
namespace Holoville.HOTween
{
}

namespace HutongGames.PlayMaker
{
}
