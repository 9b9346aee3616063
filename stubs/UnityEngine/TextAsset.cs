// Stand-in for the Unity engine's TextAsset: declared as a field type only.
namespace UnityEngine
{
    public class TextAsset
    {
    }
}
