/*
 * Audio channels that the options menu turns on or off separately.
 */
#region enum define

public enum enmSoundType
{
    NONE = 0,
    MUSIC,
    SOUND
};

#endregion
