using UnityEngine;

#region enum define
// Choose company to support ad.
public enum AdsServer
{
	NONE = 0,
	STARTAPP = 1,
	REVMOD = 2,
    ADMOB = 3
};

//Banner position after fetch
public enum AdPosition
{
    NONE = -1,
    TOP = 0,
    BOTTOM,
    TOP_LEFT,
    TOP_RIGHT,
    BOTTOM_LEFT,
    BOTTOM_RIGHT
};

#endregion
