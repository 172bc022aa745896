/*
 * Counts down a 10-second cooldown for the tool named in `tool`, drawing the time left as the
 * image fill. Time only builds up while that tool's PublicData flag is false. Once 10 seconds have
 * passed, the flag is set back to true and the timer returns to zero, ready for the next cooldown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CDmanager : MonoBehaviour {
    public string tool;
    public Image image;
    /// <summary>
    /// Each instance has its own timer, so each tool's countdown is separate.
    /// </summary>
    private float timer;
    static Dictionary<string, int> at;

    private void Update () {
        switch (tool) {
            case "All":
                if (!PublicData.AllCD) {
                    timer += Time.deltaTime;
                    // The fill falls from 1 to 0 as time passes: after 2.5 seconds it is (10 -
                    // 2.5) / 10 = 0.75.
                    image.fillAmount = ((10 - timer) / 10);
                    if (timer >= 10) {
                        PublicData.AllCD = true;
                        // The reset matters because the next time the flag goes false, the
                        // countdown has to start again from a full bar.
                        timer = 0;
                    }
                }
                break;
            case "Time":
                if (!PublicData.TimeCD) {
                    timer += Time.deltaTime;
                    image.fillAmount = ((10 - timer) / 10);
                    if (timer >= 10) {
                        PublicData.TimeCD = true;
                        timer = 0;
                    }
                }
                break;
            case "Meteor":
                if (!PublicData.MeteorCD) {
                    timer += Time.deltaTime;
                    image.fillAmount = ((10 - timer) / 10);
                    if (timer >= 10) {
                        PublicData.MeteorCD = true;
                        timer = 0;
                    }
                }
                break;
            case "Barrier":
                if (!PublicData.BarrierCD) {
                    timer += Time.deltaTime;
                    image.fillAmount = ((10 - timer) / 10);
                    if (timer >= 10) {
                        PublicData.BarrierCD = true;
                        timer = 0;
                    }
                }
                break;
            // A tool name that matches no case does nothing.
            default:
                break;
        }
	}
}
