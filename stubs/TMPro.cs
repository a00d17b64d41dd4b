// A plain stand-in for TextMeshPro.
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.MonoBehaviour { public string text; }
