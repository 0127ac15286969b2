// The stand-in for Unity's UI: only what src/ calls.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
