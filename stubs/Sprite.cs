// Stand-in for the outside sprite library's Sprite component (used by FadeSprite): not that library.
// It holds a tint colour; nothing is drawn.
using UnityEngine;

public class Sprite : Component
{
    private Color _tint = Color.white;

    public Color GetTintColor() { return _tint; }

    public void SetTintColor(Color color) { _tint = color; }
}
