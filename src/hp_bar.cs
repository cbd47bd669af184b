/*
 * Fills this image by shared health over its value at Start; starting from 100, health 40 gives
 * fill 0.4.
 */
using UnityEngine;
using UnityEngine.UI;

public class hp_bar : MonoBehaviour
{
    Image im;

    float maxhp;
    float curhp;
    void Start()
    {
        maxhp = GameManager.PlayerHealth;
        curhp = GameManager.PlayerHealth;
        im = GetComponent<Image>();
    }

    void Update()
    {
        curhp = GameManager.PlayerHealth;
        im.fillAmount = curhp / maxhp;
    }
}
