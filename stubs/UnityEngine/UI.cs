// A plain stand-in for the Unity engine's UI: only the members the scripts and the host call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
