/*
 * Once at least one second has passed, waits for the first frame in which fridgeUI is active. In
 * that frame it makes this object's CanvasGroup opaque and able to block raycasts, then
 * deactivates fridgeUI. firstAction then stays false, so this happens only once.
 */
using UnityEngine;

public class FridgeManager : MonoBehaviour
{

    private bool firstAction = true;
    private float timeLeft = 1f;
    private CanvasGroup canvasGroup;

    public GameObject fridgeUI;

    // Start is called before the first frame update
    void Start()
    {
        // The CanvasGroup must sit on this same GameObject.
        canvasGroup = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {
        if (firstAction)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0.0)
            {
                if (fridgeUI.activeInHierarchy)
                {
                    canvasGroup.alpha = 1;
                    canvasGroup.blocksRaycasts = true;
                    fridgeUI.SetActive(false);
                    firstAction = false;

                }
            }
        }
    }
}
