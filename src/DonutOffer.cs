/*
 * Offer screen, loaded from Resources, that lets the player watch a bonus video to turn on
 * DonutEffects.DoubleUltraCoin. While enabled, it requests the ActivateBonusVideo ad and listens
 * for ad closes. A successful close sets the flag and closes the screen; a failed close only
 * closes it.
 */
using System.Collections;
using UnityEngine;

public class DonutOffer : MonoBehaviour
{
    private static DonutOffer _instance;

    public tk2dUIItem VideoButton;

    void OnEnable()
    {
        AdvertisingManager.Instance.Request(Placement.ActivateBonusVideo);
        AdvertisingManager.Instance.AdClose += VideoComplete;
    }

    void OnDisable()
    {
        AdvertisingManager.Instance.AdClose -= VideoComplete;
        Resources.UnloadUnusedAssets();
    }

    public static void Show()
    {
        _instance = Instantiate(Resources.Load<DonutOffer>("DonutOffer"));
    }

    public void OnCloseClick()
    {
        // Sends Hide to this object and its children first, then destroys the object one second
        // later.
        BroadcastMessage("Hide", SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject, 1f);
    }

    public void OnWatchVideoClick()
    {
        AdvertisingManager.Instance.Show(Placement.ActivateBonusVideo);
    }

    private void VideoComplete(Placement placement, bool success)
    {
        // Ad closes for any other placement are ignored.
        if (placement == Placement.ActivateBonusVideo)
        {
            if (success)
            {
                IncreaseChance();
            }
            else
            {
                OnCloseClick();
            }
        }
    }

    private void IncreaseChance()
    {
        DonutEffects.DoubleUltraCoin = true;
        OnCloseClick();
        // Runs after OnCloseClick, so the button is disabled during the one-second delay before
        // destruction.
        VideoButton.enabled = false;
    }

    public static bool Visible
    {
        // _instance is never cleared. Visible turns false only once the destroyed object compares
        // equal to null, which happens after the delayed Destroy completes.
        get { return _instance != null; }
    }

    /// <summary>
    /// Coroutine that waits frame by frame until Visible turns false.
    /// </summary>
    public static IEnumerator WaitForClose()
    {
        while (Visible)
        {
            yield return null;
        }
    }
}
