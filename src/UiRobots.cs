/*
 * Runs a shop panel for two companion robots. numW is the robot shown. ChangeRobot moves that
 * robot's transform to robotP, and ChangeWindow sets its name, description and one of three
 * buttons. Purchase flags come from PlayerPrefs on enable and in Reload. Purchases go through
 * Purchaser as products 6 and 7, and SelecRobot stores the chosen robot's Transform name as the
 * active robot.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiRobots : MonoBehaviour
{
    public Text price;
    public Transform robotP;
    public Text robotText;
    public Text descriptionText;

    public Transform[] robotT = new Transform[2];
    public GameObject[] button = new GameObject[3];

    public Purchaser shoop;
    private int numW;

    /// <summary>
    /// A value of 0 means not bought and any other value means bought. When a key is missing, the
    /// existing value is kept.
    /// </summary>
    public int[] purchased = new int[2];

    private string[] robotName = new string[] { "VEGA", "EPSILON" };
    /// <summary>
    /// Descriptions indexed by language 0 to 5 and then by robot, so GeneralVars.nLanguage must be
    /// in that range.
    /// </summary>
    private string[][] robotDescription = new string[6][];

    void Awake()
    {
        robotDescription[0] = new string[] { "Vega te escolta y ayuda a matar a todos los enemigos.", "Epsilon te escolta y te cura cuando tu salud baja." };
        robotDescription[1] = new string[] { "Vega protect you and help to kill the enemies.", "Epsilon protect and heal you when you health is low." };
        robotDescription[2] = new string[] { "Vega schützt dich und hilft dir dabei, deine Feinde zu besiegen.", "Epsilon schützt und heilt dich, wenn deine Gesundheit niedrig ist." };
        robotDescription[3] = new string[] { "Vega 는 플레이어를 보호하고 적을 죽입니다.", "Epsilon 은 헬스 수치가 낮을 때 플레이어를 보호하고 치료합니다." };
        robotDescription[4] = new string[] { "ベガはあなたを守りつつ、敵を倒す手助けをしてくれます。", "エプシロンはあなたを守ると同時に、健康状態を回復してくれます。" };
        robotDescription[5] = new string[] { "Вега защитит вас и поможет убить врагов.", "Эпсилон защитит и исцелит вас, если у вас низкий уровень здоровья." };

        numW = 0;
        // Leaves the panel hidden once the tables are filled.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("sVegaRobot"))
        {
            purchased[0] = PlayerPrefs.GetInt("sVegaRobot");
        }

        if (PlayerPrefs.HasKey("sEpsilonRobot"))
        {
            purchased[1] = PlayerPrefs.GetInt("sEpsilonRobot");
        }

        for (int a = 0; a < robotT.Length; a++) 
        {
            // Returns every robot to its local origin before the first one is placed at robotP.
            robotT[a].localPosition = Vector3.zero;
        }

        numW = 0;
        ChangeWindow(GeneralVars.nRobot);
        ChangeRobot();
    }

    void FixedUpdate()
    {
        // Refreshes the price of the shown robot each physics step.
        price.text = shoop.PriceR(numW);
    }
    
    public void BuyRobot()
    {
        // Robot 0 buys product 6 and robot 1 buys product 7.
        if (numW == 0)
        {
            shoop.PurchaseProduct(6);
        }
        else if (numW == 1)
        {
            shoop.PurchaseProduct(7);
        }
    }

    public void BuyRobotBack(int num)
    {
        // Shows robot num, makes it the active robot and plays the drop sound; purchased is not
        // updated here.
        numW = num;
        ChangeWindow(GeneralVars.nRobot);
        ChangeRobot();
        SelecRobot();
        UiAudioFx.audioFX.PlayDrop();
    }

    public void NextRobot()
    {
        numW++;

        if (numW >= robotT.Length)
        {
            numW = 0;
        }

        ChangeWindow(GeneralVars.nRobot);
        ChangeRobot();
    }

    public void BackRobot()
    {
        numW--;

        if (numW < 0)
        {
            numW = robotT.Length - 1;
        }

        ChangeWindow(GeneralVars.nRobot);
        ChangeRobot();
    }

    public void SelecRobot()
    {
        // The active robot is identified by its Transform name and saved under "sRobotActive".
        GeneralVars.nRobot = robotT[numW].name;
        PlayerPrefs.SetString("sRobotActive", robotT[numW].name);

        ActiveButton(1);
    }

    private void ChangeWindow(string wN)
    {
        robotText.text = robotName[numW];
        descriptionText.text = robotDescription[GeneralVars.nLanguage][numW];

        // Button 1 is shown for the active robot, button 2 for an unbought one, and button 0 for
        // one that is bought but not active.
        if (wN == robotT[numW].name)
        {
            ActiveButton(1);
        }
        else if (purchased[numW] == 0)
        {
            ActiveButton(2);
        }
        else
        {
            ActiveButton(0);
        }
    }

    private void ChangeRobot()
    {
        for (int a = 0; a < robotT.Length; a++)
        {
            if (a == numW)
            {
                // The shown robot moves to robotP's world position; the others return to their
                // local origin.
                robotT[a].position = robotP.position;
            }
            else
            {
                robotT[a].localPosition = Vector3.zero;
            }
        }
    }

    private void ActiveButton(int num)
    {
        for (int a = 0; a < button.Length; a++)
        {
            if (num == a)
            {
                button[a].SetActive(true);
            }
            else
            {
                button[a].SetActive(false);
            }
        }
    }

    public void Reload()
    {
        // Same loading as OnEnable, then only the buttons and texts are refreshed; no robot is
        // moved.
        if (PlayerPrefs.HasKey("sVegaRobot"))
        {
            purchased[0] = PlayerPrefs.GetInt("sVegaRobot");
        }

        if (PlayerPrefs.HasKey("sEpsilonRobot"))
        {
            purchased[1] = PlayerPrefs.GetInt("sEpsilonRobot");
        }

        ChangeWindow(GeneralVars.nRobot);
    }

    void OnDisable()
    {
        // Returns every robot to its local origin when the panel closes.
        for (int a = 0; a < robotT.Length; a++)
        {
            robotT[a].localPosition = Vector3.zero;
        }
    }
}
