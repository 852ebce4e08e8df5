/// <summary>
/// A text shown to the player. The project holds no translation table, so it carries the text as
/// given.
/// </summary>
public class LocalizedText
{
    private readonly string _text;

    public LocalizedText(string text)
    {
        _text = text;
    }

    public static explicit operator string(LocalizedText text)
    {
        return text._text;
    }
}
