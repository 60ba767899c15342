// Stand-in for Unity's UI and scene modules.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host builds the scene of that name; it loads as the next frame starts.
        public static System.Action<string> build;
        public static string next;
        public static void LoadScene(string name) => next = name;
    }
}
