/*
 * Awake fills static arrays with prefab instances loaded from Resources, so other code can reuse
 * these objects instead of creating new ones. Each array has a static counter that starts at 0. In
 * this class only InstantiateDrop uses a counter: it advances and wraps dropCoinsCount. The
 * power-up and crystal have one instance each, so at most one of each is ever active. Because the
 * fields are static, a second UiPool running Awake would refill them with new instances.
 */
using UnityEngine;

public class UiPool : MonoBehaviour {

    //PLAYER
    public static Transform[] explosion = new Transform[10];
    /// <summary>
    /// Counter paired with explosion. Any use of it as an index must stay below explosion.Length,
    /// which is 10.
    /// </summary>
    public static int explosionCount = 0;
    public static Transform[] sparksYellow = new Transform[4];
    public static int sparksYellowCount = 0;
    public static Transform[] sparksRed = new Transform[4];
    public static int sparksRedCount = 0;
    public static Transform[] sparksPurple = new Transform[4];
    public static int sparksPurpleCount = 0;
    /// <summary>
    /// A single instance, unlike the arrays. InstantiateDrop won't move it while it is active.
    /// </summary>
    public static Transform dropPowerUp;
    /// <summary>
    /// Holds 15 coins that InstantiateDrop uses in turn.
    /// </summary>
    public static Transform[] dropCoins = new Transform[15];
    public static int dropCoinsCount = 0;
    /// <summary>
    /// A single instance, handled like dropPowerUp.
    /// </summary>
    public static Transform dropCristal;
    public static Transform[] marciano6 = new Transform[10];
    public static int marciano6Count = 0;
    public static Transform[] blood = new Transform[6];
    public static int bloodCount = 0;
    public static Transform[] alienBlood = new Transform[10];
    public static int alienBloodCount = 0;

    //BABAS
    public static Transform[] babasBullet = new Transform[10];
    public static int babasCount = 0;
    public static Transform[] babasCharco = new Transform[20];
    public static int babasCharcoCount = 0;

    //LASER ALIEN CRISTAL

    public static Transform[] laserAlien = new Transform[10];
    public static int laserAlienCount = 0;

    public static Transform[] alienSparksCyan = new Transform[4];
    public static int alienSparksCyanCount = 0;

    //LASER ALIEN XL GRANJERO

    public static Transform[] laserAlienXL = new Transform[10];
    public static int laserAlienCountXL = 0;

    public static Transform[] alienSparksCyanXL = new Transform[4];
    public static int alienSparksCyanCountXL = 0;

    //LLAMAS

    public static Transform[] llamasAlien = new Transform[20];
    public static int llamasAlienCount = 0;

    //PORTAL

    public static Transform[] alienPortal = new Transform[10];
    public static int alienPortalCount = 0;

    //EGG

    public static Transform[] eggBroken = new Transform[10];
    public static int eggBrokenCount = 0;

    // Use this for initialization
    void Awake () {

        // Holds each new instance only long enough to store its Transform.
        GameObject pool;

        for (int i = 0; i < explosion.Length; i++) {

            // Resources.Load returns an Object. The as cast yields null for a missing or
            // non-GameObject asset, and pool.transform then throws.
            pool = Instantiate(Resources.Load("PlayerAmmo/Explosion"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            explosion[i] = pool.transform;

        }

        for (int i = 0; i < sparksYellow.Length; i++) {

            pool = Instantiate(Resources.Load("PlayerAmmo/SparksYellow"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            sparksYellow[i] = pool.transform;

        }

        for (int i = 0; i < sparksRed.Length; i++) {

            pool = Instantiate(Resources.Load("PlayerAmmo/SparksRed"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            sparksRed[i] = pool.transform;

        }

        for (int i = 0; i < sparksPurple.Length; i++) {

            pool = Instantiate(Resources.Load("PlayerAmmo/SparksPurple"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            sparksPurple[i] = pool.transform;

        }

        // Only one power-up instance is created.
        pool = Instantiate(Resources.Load("Drops/PowerUp"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
        dropPowerUp = pool.transform;

        for (int i = 0; i < dropCoins.Length; i++) {

            pool = Instantiate(Resources.Load("Drops/Coins0_0"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            dropCoins[i] = pool.transform;

        }

        pool = Instantiate(Resources.Load("Drops/Cristal"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
        dropCristal = pool.transform;

        for (int i = 0; i < marciano6.Length; i++) {

            // Unlike the other pools, marciano6 instances are placed at the origin instead of y
            // 200.
            pool = Instantiate(Resources.Load("Aliens/marciano6"), new Vector3 (0,0,0), Quaternion.identity) as GameObject;
            marciano6[i] = pool.transform;

        }

        for (int i = 0; i < blood.Length; i++) {

            pool = Instantiate(Resources.Load("PlayerAmmo/Blood"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            blood[i] = pool.transform;

        }

        for (int i = 0; i < alienBlood.Length; i++) {

            pool = Instantiate(Resources.Load("PlayerAmmo/BloodAlien"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            alienBlood[i] = pool.transform;

        }

        for (int i = 0; i < babasBullet.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/BabasProyectil"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            babasBullet[i] = pool.transform;

        }

        for (int i = 0; i < babasCharco.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/BabasCharco"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            babasCharco[i] = pool.transform;

        }

        for (int i = 0; i < laserAlien.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/LaserAlien"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            laserAlien[i] = pool.transform;

        }

        for (int i = 0; i < laserAlienXL.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/LaserAlienXL"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            laserAlienXL[i] = pool.transform;

        }

        for (int i = 0; i < alienSparksCyan.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/AlienSparksCyan"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            alienSparksCyan[i] = pool.transform;

        }

        for (int i = 0; i < alienSparksCyanXL.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/AlienSparksCyanXL"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            alienSparksCyanXL[i] = pool.transform;

        }

        for (int i = 0; i < alienPortal.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/Portal"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            alienPortal[i] = pool.transform;

        }

        for (int i = 0; i < eggBroken.Length; i++) {

            pool = Instantiate(Resources.Load("AliensAmmo/EggBroken"), new Vector3 (0,200f,0), Quaternion.identity) as GameObject;
            eggBroken[i] = pool.transform;

        }

    }

    /// <summary>
    /// Places one drop at pos. The type is chosen from a random roll and from which single-instance
    /// drops are already active.
    /// </summary>
    public static void InstantiateDrop(Vector3 pos){

        // The integer Range excludes 21, so the roll is 0 to 20. A roll of 10 (1 in 21) tries the
        // crystal, 0 to 3 (4 in 21) try the power-up, and every other roll gives a coin.
        int itemDrop = Random.Range(0, 21);

        // If the crystal is already active, the roll falls through. Since 10 is not below 4, it
        // becomes a coin.
        if (itemDrop == 10 && !dropCristal.gameObject.activeSelf){

            dropCristal.position = pos;
            dropCristal.gameObject.SetActive(true);

        }  else if (itemDrop < 4 && !dropPowerUp.gameObject.activeSelf) {

            // An active power-up also falls through to a coin. For example, a roll of 2 while the
            // power-up is out yields a coin.
            dropPowerUp.position = pos;
            dropPowerUp.gameObject.SetActive(true);

        }  else {

            // The next slot is used whether or not it is still active, so a live coin can be moved
            // to the new spot.
            dropCoins[dropCoinsCount].position = pos;
            dropCoins[dropCoinsCount].gameObject.SetActive(true);
            dropCoinsCount += 1;

            // Wraps after the last slot. After index 14 is used, the count reaches 15 and resets
            // to 0.
            if (dropCoinsCount >= dropCoins.Length){

                dropCoinsCount = 0;

            }

        }



    }

}
