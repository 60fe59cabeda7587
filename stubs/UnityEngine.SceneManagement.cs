// Stand-in for Unity's scene module (UnityEngine.SceneManagement): the scripts only import it.
namespace UnityEngine.SceneManagement
{
}
