/*
 * Sets the fire button sprite, ammo icon and bar color for two weapon slots on the UiBars
 * component of the same object. The choice depends on the weapon names in GeneralVars.nWeapon0 and
 * nWeapon1. The names checked are all different, so each slot matches at most one block. A name
 * that matches none leaves that slot's UiBars values unchanged. After both slots are filled, it
 * calls bars.SelectWeapon and removes this component.
 */
using UnityEngine;

public class UiSetSprites : MonoBehaviour {

    public Sprite buttonNormal;
    public Sprite buttonBullet;
    public Sprite buttonLaser;
    public Sprite buttonExplosion;
    public Sprite buttonFire;
    public Sprite buttonBeamRifle;
    public Sprite buttonBeam;
    public Sprite buttonTesla;

    public Sprite iconBulletSmall;
    public Sprite iconEnergy;
    public Sprite iconBulletLarge;
    public Sprite iconBulletGrenade;
    public Sprite iconFire;
    public Sprite iconRoket;

    /// <summary>
    /// All assignments go through this. If UiBars is not on the same GameObject, GetComponent
    /// returns null and the first write throws.
    /// </summary>
    private UiBars bars;

    void Awake() {

        bars = GetComponent<UiBars>();

        // Slot 0 treats an empty name as Gun and colors its bar white.
        if (GeneralVars.nWeapon0 == "Gun" || GeneralVars.nWeapon0 == string.Empty) {

            bars.fireButton[0] = buttonNormal;
            bars.munitionImages[0] = iconBulletSmall;
            bars.colorBar[0] = Color.white;

        }

        // Pistol and LaserRifle share the laser button, energy icon and cyan bar.
        if (GeneralVars.nWeapon0 == "Pistol") {

            bars.fireButton[0] = buttonLaser;
            bars.munitionImages[0] = iconEnergy;
            bars.colorBar[0] = Color.cyan;

        }

        if (GeneralVars.nWeapon0 == "SMG") {

            bars.fireButton[0] = buttonBullet;
            bars.munitionImages[0] = iconBulletSmall;
            bars.colorBar[0] = Color.yellow;

        }

        if (GeneralVars.nWeapon0 == "LaserRifle") {

            bars.fireButton[0] = buttonLaser;
            bars.munitionImages[0] = iconEnergy;
            bars.colorBar[0] = Color.cyan;

        }

        // ShotGun gets the same look as SMG.
        if (GeneralVars.nWeapon0 == "ShotGun") {

            bars.fireButton[0] = buttonBullet;
            bars.munitionImages[0] = iconBulletSmall;
            bars.colorBar[0] = Color.yellow;

        }

        // These channel values are bytes, 0 to 255.
        if (GeneralVars.nWeapon0 == "GrenadeLauncher") {

            bars.fireButton[0] = buttonExplosion;
            bars.munitionImages[0] = iconBulletGrenade;
            bars.colorBar[0] = new Color32(255,200,0,255);

        }

        // RifleBeam and BeamCannon share the energy icon and magenta bar but use different
        // buttons.
        if (GeneralVars.nWeapon0 == "RifleBeam") {

            bars.fireButton[0] = buttonBeamRifle;
            bars.munitionImages[0] = iconEnergy;
            bars.colorBar[0] = Color.magenta;

        }

        // GunMachine differs from SMG only in its large bullet icon.
        if (GeneralVars.nWeapon0 == "GunMachine") {

            bars.fireButton[0] = buttonBullet;
            bars.munitionImages[0] = iconBulletLarge;
            bars.colorBar[0] = Color.yellow;

        }

        if (GeneralVars.nWeapon0 == "Flamethrower") {

            bars.fireButton[0] = buttonFire;
            bars.munitionImages[0] = iconFire;
            bars.colorBar[0] = Color.red;

        }

        // RoketLauncher matches GrenadeLauncher except for its rocket icon.
        if (GeneralVars.nWeapon0 == "RoketLauncher") {

            bars.fireButton[0] = buttonExplosion;
            bars.munitionImages[0] = iconRoket;
            bars.colorBar[0] = new Color32(255,200,0,255);

        }

        if (GeneralVars.nWeapon0 == "BeamCannon") {

            bars.fireButton[0] = buttonBeam;
            bars.munitionImages[0] = iconEnergy;
            bars.colorBar[0] = Color.magenta;

        }

        if (GeneralVars.nWeapon0 == "Tesla") {

            bars.fireButton[0] = buttonTesla;
            bars.munitionImages[0] = iconEnergy;
            bars.colorBar[0] = Color.blue;

        }

        // Slot 1 repeats slot 0's table with two differences: Gun gets a yellow bar here instead
        // of white, and an empty name matches nothing.
        if (GeneralVars.nWeapon1 == "Gun") {

            bars.fireButton[1] = buttonNormal;
            bars.munitionImages[1] = iconBulletSmall;
            bars.colorBar[1] = Color.yellow;

        }

        if (GeneralVars.nWeapon1 == "Pistol") {

            bars.fireButton[1] = buttonLaser;
            bars.munitionImages[1] = iconEnergy;
            bars.colorBar[1] = Color.cyan;

        }

        if (GeneralVars.nWeapon1 == "SMG") {

            bars.fireButton[1] = buttonBullet;
            bars.munitionImages[1] = iconBulletSmall;
            bars.colorBar[1] = Color.yellow;

        }

        if (GeneralVars.nWeapon1 == "LaserRifle") {

            bars.fireButton[1] = buttonLaser;
            bars.munitionImages[1] = iconEnergy;
            bars.colorBar[1] = Color.cyan;

        }

        if (GeneralVars.nWeapon1 == "ShotGun") {

            bars.fireButton[1] = buttonBullet;
            bars.munitionImages[1] = iconBulletSmall;
            bars.colorBar[1] = Color.yellow;

        }

        if (GeneralVars.nWeapon1 == "GrenadeLauncher") {

            bars.fireButton[1] = buttonExplosion;
            bars.munitionImages[1] = iconBulletGrenade;
            bars.colorBar[1] = new Color32(255,200,0,255);

        }

        if (GeneralVars.nWeapon1 == "RifleBeam") {

            bars.fireButton[1] = buttonBeamRifle;
            bars.munitionImages[1] = iconEnergy;
            bars.colorBar[1] = Color.magenta;

        }

        if (GeneralVars.nWeapon1 == "GunMachine") {

            bars.fireButton[1] = buttonBullet;
            bars.munitionImages[1] = iconBulletLarge;
            bars.colorBar[1] = Color.yellow;

        }

        if (GeneralVars.nWeapon1 == "Flamethrower") {

            bars.fireButton[1] = buttonFire;
            bars.munitionImages[1] = iconFire;
            bars.colorBar[1] = Color.red;

        }

        if (GeneralVars.nWeapon1 == "RoketLauncher") {

            bars.fireButton[1] = buttonExplosion;
            bars.munitionImages[1] = iconRoket;
            bars.colorBar[1] = new Color32(255,200,0,255);

        }

        if (GeneralVars.nWeapon1 == "BeamCannon") {

            bars.fireButton[1] = buttonBeam;
            bars.munitionImages[1] = iconEnergy;
            bars.colorBar[1] = Color.magenta;

        }

        if (GeneralVars.nWeapon1 == "Tesla") {

            bars.fireButton[1] = buttonTesla;
            bars.munitionImages[1] = iconEnergy;
            bars.colorBar[1] = Color.blue;

        }

        // Runs after both slots are written.
        bars.SelectWeapon();

        // Destroys only this component, not the GameObject or its UiBars.
        Destroy(this);

    }

}
