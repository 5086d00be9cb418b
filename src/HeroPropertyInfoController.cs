/*
 * Writes the four stats (hp, attack, pDef, mDef) into eight labels: the first four hold one
 * property and the last four a second. Three entry points fill them with raw values, with one
 * shared string, or through text templates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HeroPropertyInfoController : MonoBehaviour
{
    [SerializeField]
    private LanguageLabel[] languageLabel;

    /// <summary>
    /// The first property is rounded to whole numbers; the second shows one decimal only when its
    /// tenths digit is not zero.
    /// </summary>
    public void UpdateUI(Property property,Property propertyUp)
    {
        languageLabel[0].text = property.hp.ToString("f0");
        languageLabel[1].text = property.attack.ToString("f0");
        languageLabel[2].text = property.pDef.ToString("f0");
        languageLabel[3].text = property.mDef.ToString("f0");

        // The cast truncates: 12.0 gives 120 and "12", and 12.34 gives 123 and "12.3". 12.96 gives
        // 129 and prints "13.0", because f1 rounds.
        int tmp = (int)(propertyUp.hp * 10);
        languageLabel[4].text = tmp %10 == 0 ? propertyUp.hp.ToString("f0") : propertyUp.hp.ToString("f1");
        tmp = (int)(propertyUp.attack * 10);
        languageLabel[5].text = tmp % 10 == 0 ? propertyUp.attack.ToString("f0") : propertyUp.attack.ToString("f1");
        tmp = (int)(propertyUp.pDef * 10);
        languageLabel[6].text = tmp % 10 == 0 ? propertyUp.pDef.ToString("f0") : propertyUp.pDef.ToString("f1");
        tmp = (int)(propertyUp.mDef * 10);
        languageLabel[7].text = tmp % 10 == 0 ? propertyUp.mDef.ToString("f0") : propertyUp.mDef.ToString("f1");

    }

    /// <summary>
    /// Puts the same text in all eight labels.
    /// </summary>
    public void UpdateUI(string pro)
    {
        languageLabel[0].text = pro;
        languageLabel[1].text = pro;
        languageLabel[2].text = pro;
        languageLabel[3].text = pro;
        languageLabel[4].text = pro;
        languageLabel[5].text = pro;
        languageLabel[6].text = pro;
        languageLabel[7].text = pro;
    }

    /// <summary>
    /// Each label takes its template with the token replaced by the rounded value: rep2 "+{p2}"
    /// with hp 50 gives "+50". A template without its token is shown unchanged.
    /// </summary>
    public void UpdateUIBy2Prop(Property p1, Property p2, string rep1 = "{p1}", string rep2 = "{p2}")
    {
        languageLabel[0].text = rep1.Replace("{p1}", p1.hp.ToString("f0"));
        languageLabel[1].text = rep1.Replace("{p1}", p1.attack.ToString("f0"));
        languageLabel[2].text = rep1.Replace("{p1}", p1.pDef.ToString("f0"));
        languageLabel[3].text = rep1.Replace("{p1}", p1.mDef.ToString("f0"));
        languageLabel[4].text = rep2.Replace("{p2}", p2.hp.ToString("f0"));
        languageLabel[5].text = rep2.Replace("{p2}", p2.attack.ToString("f0"));
        languageLabel[6].text = rep2.Replace("{p2}", p2.pDef.ToString("f0"));
        languageLabel[7].text = rep2.Replace("{p2}", p2.mDef.ToString("f0"));
    }
}
