/*
 * Runs an avatar's listen-and-repeat turn: enabling starts a microphone check, ProverioSlushanje
 * acts on whether sound was heard, and Pushtam plays back for a set time while Update moves the
 * mouth from the audio spectrum. OnEnable picks the small or large Animator from a static flag,
 * and the later methods use that choice. A negative result, the end of playback, PrekiniSlushanje
 * or an app pause deactivates the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

public class slusanjeIsmaranje : MonoBehaviour
{
    Animator AvatarAnimator;

    public static bool snima = false;
    public KontrolaZvuka pustiZvuk;
    public KontrolaAnimacija animacije;
    public MicControlC MikrofonSkripta;
    bool PocniSnimanje;
    bool Slushaj;
    bool Prica;

    float[] samples = new float[1024];
    float VremePoceo;
    float VremeSnimanja;
    float pom;
    float drugipom;
    float reff = 0.1f;

    float rms;
    float db;

    float[] curValues = new float[8];
    int count = 0;
    float diff = 0f;

    [Range(0, 200)]
    public float OtvaranjeUsta = 10f;
    int pomSmaranje;
    int brojac;
    public Animator animMali;
    public Animator animVeliki;
    bool pricaoNesto;

    /// <summary>
    /// Runs on both pausing and resuming, because pauseStatus is not checked.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        this.gameObject.SetActive(false);
    }
    void Update()
    {
        // Prica is true only while CekajGovor waits, so lip sync runs just during playback.
        if (Prica)
        {
            count = 0;
            diff = 0f;
            AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);
            // Eight bands of 2, 4, ..., 256 samples use the first 510 of the 1024 bins, and each
            // bin is weighted by its index plus one.
            for (int i = 0; i < 8; i++)
            {
                float intenzitetglasa = 0f;
                int k = (int)Mathf.Pow(2, i) * 2;
                for (int j = 0; j < k; j++)
                {
                    intenzitetglasa += samples[count] * (count + 1);
                    count++;
                }

                // count is the running total, not the band size: band 1 sums bins 2 to 5 weighted
                // 3 to 6 and divides by 6.
                intenzitetglasa /= count;
                diff = Mathf.Clamp(intenzitetglasa * 10 - curValues[i], 0, 4);
                curValues[i] = intenzitetglasa * 10;


            }
            pom = 0f;
            for (int i = 0; i < 3; i++)
            {
                pom = pom + curValues[i];
            }
            // Only the three lowest bands open the mouth, scaled by OtvaranjeUsta, then eased 70%
            // toward the new value and clamped to 0..1 for the Animator.
            pom = pom * OtvaranjeUsta;
            drugipom = Mathf.Lerp(drugipom, pom, 70 * 0.01f);

            drugipom = Mathf.Clamp(drugipom, 0, 1);
            // brojac cycles through 1 to 31, and on values 11 to 24 the mouth is forced shut, so
            // it closes periodically even during steady sound.
            brojac++;
            if (brojac > 10 && brojac < 25)
            {
                AvatarAnimator.SetFloat("OtvaranjeUsta", 0f);
            }
            else
            {
                AvatarAnimator.SetFloat("OtvaranjeUsta", drugipom);
            }
            if (brojac > 30)
            {
                brojac = 0;
            }


        }
    }

    public void PrekiniSlushanje()
    {
        this.gameObject.SetActive(false);
    }


    void Start()
    {
    }




    public void Pushtam(float time)
    {
        StartCoroutine(CekajGovor(time));
    }

    IEnumerator CekajGovor(float time)
    {
        pustiZvuk.ZaustaviSveZvuke();
        Prica = true;
        if (SpavacaSoba.trenutnoJeUSpavacoj)
        {
            AvatarAnimator.SetInteger("BrojAnimacije", 74);
        }
        else
        {
            AvatarAnimator.SetInteger("BrojAnimacije", 66);
        }
        // After time seconds, lip sync stops, the mouth closes, idle plays and the object
        // deactivates.
        yield return new WaitForSeconds(time);
        Prica = false;
        AvatarAnimator.SetFloat("OtvaranjeUsta", 0);
        animacije.PustiIdle("izslushanje");
        pricaoNesto = true;
        this.gameObject.SetActive(false);
    }

    public void ProverioSlushanje(bool cuo)
    {
        if (cuo)
        {
            // When sound was heard, recording starts and snima becomes true before the listening
            // animation and sound index 34 play.
            animacije.ZaustaviCekanje(1);
            MikrofonSkripta.Snimaj();
            snima = true;
            if (SpavacaSoba.trenutnoJeUSpavacoj)
            {
                AvatarAnimator.SetInteger("BrojAnimacije", 69);
            }
            else
            {
                AvatarAnimator.SetInteger("BrojAnimacije", 67);
            }
            pustiZvuk.PustiZvuk(34);

        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        if (PozicijePandePoSobama.malaJeAktivna)
        {
            AvatarAnimator = animMali;
        }
        else
        {
            AvatarAnimator = animVeliki;
        }
        pricaoNesto = false;
        snima = false;
        MikrofonSkripta.ProveriSlushanje();
    }

    void OnDisable()
    {
        if (pricaoNesto)
        {
            this.gameObject.SetActive(false);
        }
    }
}
