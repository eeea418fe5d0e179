/*
 * Lights glow images in step with fixed moments in the attached audio clip. counter walks through
 * six stages, each firing at most once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialGlowOctapusAndOranges : MonoBehaviour {

    private AudioSource audioSource;
    public int counter;

    public Image[] glowImages;

    // Start is called before the first frame update
    public void Start() {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    public void Update() {
        if (audioSource.isPlaying) {
            // The else-if stops stages 0 and 1 from both firing in the same frame. The later
            // stages are separate ifs, so one late frame can fire several of them at once.
            if (counter == 0 && audioSource.time > 31.9f) {
                // counter is never reset, so the glows only follow the first run through the clip.
                counter++;
                glowImages[1].enabled = true;
            } else if (counter == 1 && audioSource.time > 33.3f) {
                counter++;
                glowImages[1].enabled = false;
            }
            if (counter == 2 && audioSource.time > 34.8f) {
                counter++;
                glowImages[2].enabled = true;
            }
            if (counter == 3 && audioSource.time > 36.9f) {
                counter++;
                glowImages[2].enabled = false;
            }
            if (counter == 4 && audioSource.time > 41.0f) {
                counter++;
                // Images 0 and 3 glow together from 41 to 46 seconds.
                glowImages[0].enabled = true;
                glowImages[3].enabled = true;
            }
            if (counter == 5 && audioSource.time > 46f) {
                counter++;
                glowImages[0].enabled = false;
                glowImages[3].enabled = false;
            }
        }
    }
}
