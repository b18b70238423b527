/*
 * Stand-in for the game's sound effects player: the engine's audio is not rebuilt here, so it
 * plays nothing.
 */
public class SFXAudioManager
{
    private static readonly SFXAudioManager _instance = new SFXAudioManager();

    public static SFXAudioManager Instance { get { return _instance; } }

    public void PlayClick()
    {
    }
}
