/*
 * States of a menu controller; DoFadeIn is requested each time a menu is shown.
 */
#region enum define

public enum MenuState
{
    NONE = 0,
    DoIdle = 1,
    DoFadeIn = 2,
    DoFadeOut = 3
};

#endregion
