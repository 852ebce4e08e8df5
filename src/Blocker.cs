/*
 * Shows a blocker prefab loaded from Resources. It shows either a localized message in the text
 * meshes under the comment label or, when no text is given, a loading indicator. Show destroys any
 * previous instance first, so at most one Instance is tracked, and the object survives scene
 * loads. Hide removes it at once, or after a delay. IsVisible follows the last Show or Hide call.
 */
using System.Collections;
using UnityEngine;

public class Blocker : MonoBehaviour
{
    [SerializeField]
    private tk2dTextMesh CommentLabel = null;
    [SerializeField]
    private GameObject LoadingIndicator = null;
    
    private static Blocker Prefab
    {
        // Loaded from Resources on every access, so each Show loads the asset again.
        get { return Resources.Load<Blocker>("Blocker"); }
    }

    public static Blocker Instance { get; private set; }
    public static bool IsVisible { get; private set; }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public static void Show(LocalizedText text = null)
    {
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }

        Instance = Instantiate(Prefab);
        Instance.SetText(text);
        IsVisible = true;
    }

    /// <summary>
    /// Does nothing when there is no instance. IsVisible stays true until the delayed Hide runs.
    /// </summary>
    public static void Hide(float lifeTime)
    {
        if (Instance == null)
        {
            return;
        }
        Instance.StartCoroutine(Instance.HideAfterTime(lifeTime));
    }

    private IEnumerator HideAfterTime(float lifeTime)
    {
        yield return H.WaitForUnscaledSeconds(this, lifeTime);

        Hide();
    }

    /// <summary>
    /// Clears IsVisible even when there is no instance to destroy.
    /// </summary>
    public static void Hide()
    {
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }

        IsVisible = false;
    }

    private void SetText(LocalizedText text)
    {
        if (text == null)
        {
            CommentLabel.gameObject.SetActive(false);
            LoadingIndicator.SetActive(true);
        }
        else
        {
            CommentLabel.gameObject.SetActive(true);
            // Every tk2dTextMesh on or below the label gets the same string, not only the label
            // itself.
            var list = CommentLabel.GetComponentsInChildren<tk2dTextMesh>();
            foreach (var element in list)
                element.text = (string)text;
            LoadingIndicator.SetActive(false);
        }
    }
}
