using UnityEngine;

/// <summary>
/// The microphone: listens for the player's voice and records it for the pet to repeat.
/// ProveriSlushanje opens the microphone and waits vremeSlusanja seconds for a voice louder than
/// pragGlasa, then answers slusanje.ProverioSlushanje(true) (heard) or (false). Snimaj records
/// from just before the voice until it has been quiet for pauzaNaKraju seconds (or
/// najduzeSnimanje is reached), plays the recording on glas and tells slusanje how long it plays
/// (Pushtam), so the mouth follows the sound.
/// </summary>
public class MicControlC : MonoBehaviour
{
    public slusanjeIsmaranje slusanje;
    public AudioSource glas;

    public float pragGlasa = 0.02f;
    public float vremeSlusanja = 1.5f;
    public float pauzaNaKraju = 0.5f;
    public int najduzeSnimanje = 6;
    public int frekvencija = 44100;

    AudioClip mikrofon;
    bool slusa;
    bool snima;
    float pocetakSlusanja;
    float poslednjiGlas;
    int pocetakSnimka;
    int krajSnimka;
    float[] prozor = new float[1024];

    public void ProveriSlushanje()
    {
        glas.Stop();
        mikrofon = Microphone.Start(null, false, (int)vremeSlusanja + najduzeSnimanje, frekvencija);
        pocetakSlusanja = Time.time;
        snima = false;
        slusa = true;
    }

    public void Snimaj()
    {
        slusa = false;
        snima = true;
        // The window that was heard is kept, so the first syllable is not cut off.
        pocetakSnimka = Mathf.Max(0, Microphone.GetPosition(null) - prozor.Length);
        krajSnimka = Microphone.GetPosition(null);
        poslednjiGlas = Time.time;
    }

    void Update()
    {
        if (!slusa && !snima)
        {
            return;
        }
        int pozicija = Microphone.GetPosition(null);
        bool glasan = JacinaGlasa(pozicija) > pragGlasa;

        if (slusa)
        {
            if (glasan)
            {
                slusanje.ProverioSlushanje(true);
            }
            else if (Time.time - pocetakSlusanja > vremeSlusanja)
            {
                slusa = false;
                Microphone.End(null);
                slusanje.ProverioSlushanje(false);
            }
        }
        else
        {
            if (glasan)
            {
                poslednjiGlas = Time.time;
                krajSnimka = pozicija;
            }
            if (Time.time - poslednjiGlas > pauzaNaKraju || pozicija - pocetakSnimka >= najduzeSnimanje * frekvencija || pozicija >= mikrofon.samples)
            {
                PustiSnimak();
            }
        }
    }

    /// <summary>Loudness (RMS) of the last window the microphone has filled.</summary>
    float JacinaGlasa(int pozicija)
    {
        if (pozicija < prozor.Length)
        {
            return 0f;
        }
        mikrofon.GetData(prozor, pozicija - prozor.Length);
        float zbir = 0f;
        for (int i = 0; i < prozor.Length; i++)
        {
            zbir += prozor[i] * prozor[i];
        }
        return Mathf.Sqrt(zbir / prozor.Length);
    }

    void PustiSnimak()
    {
        snima = false;
        Microphone.End(null);
        float[] podaci = new float[Mathf.Max(1, krajSnimka - pocetakSnimka)];
        mikrofon.GetData(podaci, pocetakSnimka);
        AudioClip snimak = AudioClip.Create("Snimak", podaci.Length, 1, frekvencija, false);
        snimak.SetData(podaci, 0);
        glas.clip = snimak;
        glas.Play();
        slusanje.Pushtam(snimak.length);
    }

    void OnDisable()
    {
        if (slusa || snima)
        {
            Microphone.End(null);
        }
        slusa = false;
        snima = false;
        glas.Stop();
    }
}
