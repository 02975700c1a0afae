// Stand-in: namespaces that the scripts import.
namespace TMPro
{
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}
