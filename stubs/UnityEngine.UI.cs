// Stands in for Unity's UI text.
namespace UnityEngine.UI;

public class Text
{
    public string text;
}
