/*
 * Sets its own game object's active state on enable, based on the build type and the current
 * platform.
 */
using UnityEngine;

public class DisableForPlatforms : MonoBehaviour
{
    public bool StateForSelectedPlatforms = false;
    public GamePlatform [] PlatformsDisable;
    public bool IgnorePlatformIfDevelopement;
    public bool StateForDevelopement;

    private void OnEnable()
    {
        // In development builds with IgnorePlatformIfDevelopement set, StateForDevelopement
        // decides the state and the platform list is never read.
        if (Game.DevelopementBuild && IgnorePlatformIfDevelopement)
        {
            gameObject.SetActive(StateForDevelopement);
            return;
        }

        foreach (var platform in PlatformsDisable)
            if (platform == Game.CurrentPlatform)
            {
                gameObject.SetActive(StateForSelectedPlatforms);
                return;
            }
        // Unlisted platforms get the opposite state. With StateForSelectedPlatforms false, listed
        // platforms hide and all others stay active.
        gameObject.SetActive(!StateForSelectedPlatforms);
    }
}
