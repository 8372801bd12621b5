using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the prompt's alpha down and up in a loop at speed per second.
/// </summary>
public class PressStart : MonoBehaviour {

    private Color color;
    private float alpha;
    public float speed;

    void Start() {
        alpha = 1;
        color = GetComponent<RawImage>().color;
    }

    void Update () {
        color = new Vector4(color.r, color.g, color.b, alpha);
        GetComponent<RawImage>().color = color;

        alpha -= speed * Time.deltaTime;

        // Alpha can step slightly past 0 or 1 before the sign flips; a colour keeps it within
        // range when drawn. The sign flips only while alpha still moves outward, so a long frame
        // can't leave it flipping back and forth out of range.
        if ((alpha <= 0f && speed > 0) || (alpha >= 1f && speed < 0)){
            speed *= -1;
        }
    }
}
