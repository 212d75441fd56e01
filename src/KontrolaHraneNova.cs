using UnityEngine;

/// <summary>
/// The kitchen's food plates. The foods come in groups (drinks, fast food, fruits, meals, sweets,
/// veggies, potions) and the plates show one group at a time; the arrows page through the groups.
/// KuhinjaSoba hides an eaten food and passes its name here: a food is put back on its plate, a
/// potion is taken from the stock in kolicinaNamirnicaPotions and stays on its plate only while
/// some are left.
/// </summary>
public class KontrolaHraneNova : MonoBehaviour
{
    public GameObject[] grupeHrane;
    /// <summary>HranaPotions0..3, by the potion index: 0 sleep, 1 hunger, 2 health, 3 back to baby.</summary>
    public GameObject[] hranaPotions;
    public TextMesh[] brojPotionaText;

    private int trenutnaGrupa = 0;
    private int[] kolicinaNamirnicaPotions = new int[4];

    void OnEnable()
    {
        // Potions bought in the fridge are counted there, so the stock is read again on each entry.
        PodesiPotions();
        PrikaziGrupu();
    }

    public void StrelicaLevo()
    {
        trenutnaGrupa = (trenutnaGrupa + grupeHrane.Length - 1) % grupeHrane.Length;
        PrikaziGrupu();
    }

    public void StrelicaDesno()
    {
        trenutnaGrupa = (trenutnaGrupa + 1) % grupeHrane.Length;
        PrikaziGrupu();
    }

    public void PojeoHranu(string imeHrane)
    {
        if (imeHrane.Contains("HranaPotions"))
        {
            // "HranaPotions" has 12 letters; the potion index follows them.
            int kojiPotion = int.Parse(imeHrane.Substring(12));
            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            kolicinaNamirnicaPotions[kojiPotion]--;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
            PodesiPotions();
        }
        else
        {
            // A new portion of the food comes on its plate.
            grupeHrane[trenutnaGrupa].transform.Find(imeHrane).gameObject.SetActive(true);
        }
    }

    private void PrikaziGrupu()
    {
        for (int i = 0; i < grupeHrane.Length; i++)
        {
            grupeHrane[i].SetActive(i == trenutnaGrupa);
        }
    }

    private void PodesiPotions()
    {
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        for (int i = 0; i < hranaPotions.Length; i++)
        {
            hranaPotions[i].SetActive(kolicinaNamirnicaPotions[i] > 0);
            brojPotionaText[i].text = kolicinaNamirnicaPotions[i].ToString();
        }
    }
}
