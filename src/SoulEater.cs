/// <summary>
/// Counts the souls a character has taken; DamageBasedOnSoulsAction hits harder with each.
/// </summary>
public class SoulEater
{
    public int Souls { get; set; }
}
