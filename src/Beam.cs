/*
 * Draws a beam forward from its transform each frame: a 0.3-radius sphere cast up to 50 units sets
 * the line length and the impact marker. While the cast touches something, a tick at most every
 * 0.2 s calls SetEnergy with 2.4, pulses the player's fire animation and damages enemies or
 * destructible objects.
 */
using UnityEngine;

public class Beam : MonoBehaviour {

   public  Transform impact;
   float pjVar = 1;
    Transform thisT;
    LineRenderer thisLR;
    Renderer thisR;
    float moveT, nTime;

    void Awake()
    {
        // Under a root not named "JOU", the drawn length is 25% longer than the hit distance: a
        // hit 8 units away draws 10.
        if (transform.root.name != "JOU")
            pjVar = 1.25f;
        else
            pjVar = 1;
        thisT = transform;
        thisR = GetComponent<Renderer>();
        thisLR = GetComponent<LineRenderer>();
        thisLR.SetPosition(1, new Vector3(0, 0, 0));
        gameObject.SetActive(false);
    }
	
	void Update () {
        Comprobar();
	}

    void Comprobar()
    {
        float lineT = 0;
        RaycastHit hit;
        // Bit mask of layers 0 and 10.
        int Layers = (1 << 10) + (1 << 0);

        if (Physics.SphereCast(thisT.position, 0.3f, thisT.forward, out hit, 50.0f, Layers))
        {
            lineT = Vector3.Distance(thisT.position, hit.point) * pjVar;

            if (nTime < Time.time)
            {
                nTime = Time.time + 0.2f;
                UiBars.bars.SetEnergy(2.4f);
                PlayerMovement.pj0.Fire();
                GameObject go = hit.transform.gameObject;

                if (go.tag == "Enemigo")
                {
                    go.GetComponent<AlienHealt>().DecrementaSalud(7f * GeneralVars.nUpDamage);
                    // alienBlood is a ring pool: the index advances per splat and wraps to 0 past
                    // the end.
                    UiPool.alienBlood[UiPool.alienBloodCount].position = hit.point;
                    UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
                    UiPool.alienBloodCount++;
                    if (UiPool.alienBloodCount >= UiPool.alienBlood.Length)
                        UiPool.alienBloodCount = 0;
                }

                if (go.tag == "ObjDestroy")
                {
                    go.GetComponent<ObjDestroy>().DecrementaSalud(7f * GeneralVars.nUpDamage);
                }
            }
        }
        else
        {
            lineT = 50;
        }

        moveT += 10f * Time.deltaTime;
        thisLR.SetPosition(1, new Vector3(0, 0, lineT));
        impact.localPosition = new Vector3(0, 0.08f, lineT);
        thisR.material.SetTextureOffset("_MainTex", new Vector2(moveT, 0.5f));
        // Tiling by lineT gives one texture repeat per unit of beam, while the offset scrolls 10
        // units per second.
        thisR.material.SetTextureScale("_MainTex", new Vector2(lineT, 0.5f));
    }
}
