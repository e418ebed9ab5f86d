/*
 * Shows five Text labels that mirror the static counters in GeneralVars, and lets points be spent
 * one at a time on health, armor, damage or speed. OnEnable refreshes all five labels from that
 * shared state each time the object is enabled. Each Plus method moves one point into its stat and
 * rewrites only the two labels it changed. ReloadPoints wipes the spent points and restores the
 * pool from the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiStats : MonoBehaviour
{
    public Text pjPoints;
    public Text pjHealth;
    public Text pjArmor;
    public Text pjDamage;
    public Text pjSpeed;
    // Use this for initialization
    void Awake()
    {
        this.gameObject.SetActive(false);
    }
    void OnEnable()
    {
        pjPoints.text = GeneralVars.nPoints.ToString();
        pjHealth.text = GeneralVars.nHealth.ToString();
        pjArmor.text = GeneralVars.nArmor.ToString();
        pjDamage.text = GeneralVars.nDamage.ToString();
        pjSpeed.text = GeneralVars.nSpeed.ToString();
    }

    public void ReloadPoints(){
        // Any earlier allocation is discarded; for example, level 4 gives 12 points with every
        // stat back at zero.
        GeneralVars.nPoints = GeneralVars.nLevel * 3;
        GeneralVars.nHealth = 0;
        GeneralVars.nArmor = 0;
        GeneralVars.nDamage = 0;
        GeneralVars.nSpeed = 0;

        pjPoints.text = GeneralVars.nPoints.ToString();
        pjHealth.text = GeneralVars.nHealth.ToString();
        pjArmor.text = GeneralVars.nArmor.ToString();
        pjDamage.text = GeneralVars.nDamage.ToString();
        pjSpeed.text = GeneralVars.nSpeed.ToString();
    }

    public void PlusHealth(){
        // This guard keeps points from going negative, so at zero a call changes nothing; each
        // Plus method repeats the same check.
        if(GeneralVars.nPoints > 0){
            GeneralVars.nPoints--;
            GeneralVars.nHealth++;

            pjPoints.text = GeneralVars.nPoints.ToString();
            pjHealth.text = GeneralVars.nHealth.ToString();
        }
    }

    public void PlusArmor(){
        if(GeneralVars.nPoints > 0){
            GeneralVars.nPoints--;
            GeneralVars.nArmor++;

            pjPoints.text = GeneralVars.nPoints.ToString();
            pjArmor.text = GeneralVars.nArmor.ToString();
        }
    }

    public void PlusDamage(){
        if(GeneralVars.nPoints > 0){
            GeneralVars.nPoints--;
            GeneralVars.nDamage++;

            pjPoints.text = GeneralVars.nPoints.ToString();
            pjDamage.text = GeneralVars.nDamage.ToString();
        }
    }

    public void PlusSpeed(){
        if(GeneralVars.nPoints > 0){
            GeneralVars.nPoints--;
            GeneralVars.nSpeed++;

            pjPoints.text = GeneralVars.nPoints.ToString();
            pjSpeed.text = GeneralVars.nSpeed.ToString();
        }
    }

}
