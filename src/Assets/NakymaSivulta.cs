/*
 * Pressing the side-view button sets a static flag, and the next hit clears it.
 */
using UnityEngine;

public class NakymaSivulta : MonoBehaviour
{
    public static bool sivukamerahittiapu;  // HitBall vaihtaa sivukameraan

    public void SivuNakyma()  // SivuButtoni
    {
        sivukamerahittiapu = true;
    }
}
