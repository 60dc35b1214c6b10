/*
 * Measures each frame how far every button sits vertically from the center marker and records the
 * nearest one. While no drag is in progress, it eases the panel back when it has been pulled past
 * the first or last button. StartDrag and EndDrag set the flag that pauses this easing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ScrollRectSnap_vertical : MonoBehaviour
{
    public RectTransform panel;

    public Button[] bttn;
    public RectTransform center;

    public float[] distance;
    public float[] distReposition;

    private bool dragging = false;
    private int bttnDistance;
    private int minButtonNum;
    private int bttnLength;
    // Use this for initialization
    void Start()
    {
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];

        //Get distance between buttons
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.y - bttn[0].GetComponent<RectTransform>().anchoredPosition.y);

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < bttn.Length; i++)
        {
            distReposition[i] = center.GetComponent<RectTransform>().position.y - bttn[i].GetComponent<RectTransform>().position.y;
            distance[i] = Mathf.Abs(distReposition[i]);
        }

        float minDistance = Mathf.Min(distance);

        for (int a = 0; a < bttn.Length; a++)
        {
            // On a tie the last matching index wins, because later matches overwrite earlier ones.
            if (minDistance == distance[a])
            {
                minButtonNum = a;
            }
        }

        if (!dragging)
        {
            // The panel's anchored y is kept between the negated anchored y of the first button
            // and that of the last button.
            if (panel.anchoredPosition.y < -bttn[0].GetComponent<RectTransform>().anchoredPosition.y)
            {
                LerpToBttn(-bttn[0].GetComponent<RectTransform>().anchoredPosition.y);
            }
            else if (panel.anchoredPosition.y > -bttn[bttn.Length - 1].GetComponent<RectTransform>().anchoredPosition.y)
            {
                LerpToBttn(-bttn[bttn.Length - 1].GetComponent<RectTransform>().anchoredPosition.y);
            }
        }
    }

    void LerpToBttn(float position)
    {
        // The factor is 15 times the frame time, so at 60 frames per second it is 0.25. Each frame
        // then closes a quarter of the remaining gap, easing out.
        float newY = Mathf.Lerp(panel.anchoredPosition.y, position, Time.deltaTime * 15f);
        Vector2 newPosition = new Vector2(panel.anchoredPosition.x, newY);

        panel.anchoredPosition = newPosition;
    }

    public void StartDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }
}
