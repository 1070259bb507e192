/*
 * Hides initialMessage after eight seconds of accumulated frame time, checking every frame.
 */
using UnityEngine;

public class CountDownStart : MonoBehaviour
{
    private float timeLeft = 8f;
    public GameObject initialMessage;


    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0.0)
        {
            if (initialMessage.activeInHierarchy)
            { initialMessage.SetActive(false); }

        }
    }
}
