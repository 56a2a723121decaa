/*
 * Status values for a request: NONE at -1, then DONE, REQUESTING and ERROR.
 */
namespace DataManager
{
    public enum RequestStatus
        {
                NONE = -1,
                DONE = 0,
                REQUESTING,
                ERROR
        }
}
