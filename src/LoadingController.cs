/*
 * Shows or hides the loading animation by toggling its own GameObject.
 */
using UnityEngine;

public class LoadingController : MonoBehaviour
{
    #region Methods
    public void ShowLoadingAnim(bool show)
    {
        this.gameObject.SetActive(show);
    }
    #endregion
}
