/*
 * Animates a tank preview. Every 0.18 s of accumulated time it spawns pooled show bullets at the
 * muzzle, their count taken from the saved shot level of the tank kind in PropertySceneControll.
 * Once per enable it also switches on child parts according to the saved guide and light levels
 * for the tank this GameObject is named after. OnEnable must run first, because it creates the
 * pool that CreateShowBulet spawns from and resets the shared counter i that gates the one-time
 * setup. Levels come from PlayerPrefs, which returns 0 for a missing key.
 */
using UnityEngine;
public class TankShowControll : MonoBehaviour
{
    public tk2dStaticSpriteBatcher Left;
    public tk2dStaticSpriteBatcher OutLeft;
    public tk2dStaticSpriteBatcher Right;
    public tk2dStaticSpriteBatcher OutRight;
    public ShowBuletControll Pretab;
    public tk2dSprite Pao;
    /// <summary>
    /// Static, so every instance shares it: after an OnEnable sets it to 0, only the first instance
    /// whose Update sees 0 applies its setup and increments it, and the rest skip.
    /// </summary>
    public static int i;
    /// <summary>
    /// Seconds accumulated since the last spawn batch.
    /// </summary>
    public float time;
    void OnEnable()
    {
        time = 0;
        i = 0;
        Pretab.CreatePool();
        
    }
    
    void Start()
    {
    
    }
    void Update()
    {
        time += Time.deltaTime;
        // The timer is reset to 0 rather than reduced by 0.18, so the overshoot is dropped. At 60
        // fps (about 0.0167 s per frame) the threshold is crossed on the 11th frame at about 0.183
        // s, which makes that the real interval.
        if (time > 0.18f)
        {
            CreateShowBulet();
            time = 0;
        }
        if (i == 0)
        {
            // The setup branch is chosen by the GameObject's name; a name matching none of the
            // three still increments i.
            if (this.name == "tank1")
            {
                // The guide level picks the active Paotai children: 1 shows only Paotai2, 2 shows
                // Paotai1 and Paotai3, and 3 shows all three; other values leave them unchanged.
                switch (PlayerPrefs.GetInt("LowTankGuide"))
                {
                    case 1:
                        GetChild(this.GetComponent<Transform>(), "Paotai2").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Paotai1").gameObject.SetActive(false);
                        GetChild(this.GetComponent<Transform>(), "Paotai3").gameObject.SetActive(false);
                        break;
                    case 2:
                        GetChild(this.GetComponent<Transform>(), "Paotai2").gameObject.SetActive(false);
                        GetChild(this.GetComponent<Transform>(), "Paotai1").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Paotai3").gameObject.SetActive(true);
                        break;
                    case 3:
                        GetChild(this.GetComponent<Transform>(), "Paotai1").gameObject.SetActive(true); 
                        GetChild(this.GetComponent<Transform>(), "Paotai3").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Paotai2").gameObject.SetActive(true);
                        break;
                }
                // The light level turns on the Lasser child and widens it, with an x scale of
                // 0.30, 0.60 or 1 for levels 1 to 3 and y fixed at 3.
                switch (PlayerPrefs.GetInt("LowTankLight"))
                {
                    case 1:
                        GetChild(this.GetComponent<Transform>(), "Lasser").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.30f, 3, 1);
                        break;
                    case 2:
                        GetChild(this.GetComponent<Transform>(), "Lasser").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.60f, 3, 1);
                        break;
                    case 3:
                        GetChild(this.GetComponent<Transform>(), "Lasser").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(1, 3, 1);
                        break;
                }
            }
            else if (this.name == "MiddleTank")
            {
                int guide = PlayerPrefs.GetInt("MiddleTankGuide");
                // Guides of 0 or below and guide 2 turn ShowMiddleTankWeponSystem off, and 1 and 3
                // turn it on; guide 2 shows the Guan and Guan1 parts under GameObject instead.
                // Values above 3 leave the component as it was.
                if (guide < 1)
                {
                    this.GetComponent<ShowMiddleTankWeponSystem>().enabled = false;
                }
                else if (guide == 1)
                {
                    this.GetComponent<ShowMiddleTankWeponSystem>().enabled = true;
                }
                else if (guide == 2)
                {
                    GetChild(GetChild(this.GetComponent<Transform>(), "GameObject"), "Guan").gameObject.SetActive(true);
                    GetChild(GetChild(this.GetComponent<Transform>(), "GameObject"), "Guan1").gameObject.SetActive(true);
                    this.GetComponent<ShowMiddleTankWeponSystem>().enabled = false;
                }
                else if (guide == 3)
                {
                    this.GetComponent<ShowMiddleTankWeponSystem>().enabled = true;
                }
                // Level 2 adds the inner Left and Right batchers and level 3 adds the outer ones
                // too, with the same laser widths as the low tank; level 1 only shows the laser.
                switch (PlayerPrefs.GetInt("MiddleTankLight"))
                {
                    case 2:
                        Left.gameObject.SetActive(true);
                        Right.gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.60f, 3, 1);
                        break;
                    case 3:
                        Left.gameObject.SetActive(true);
                        Right.gameObject.SetActive(true);
                        OutLeft.gameObject.SetActive(true);
                        OutRight.gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(1, 3, 1);
                        break;
                    case 1:
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.30f, 3, 1);
                        break;
                }
            }
            else if (this.name == "HightTank")
            {
                // Any guide level above 0 shows CiBao.
                if(PlayerPrefs.GetInt("HighTankGuide")>0)
                GetChild(this.GetComponent<Transform>(), "CiBao").gameObject.SetActive(true);
                // Levels 1 and 2 set both Lasser and Lasser1 to a width of 0.30 or 0.60; level 3
                // also shows the left and right children and sets both lasers to width 1.
                switch (PlayerPrefs.GetInt("HighTankLight"))
                {
                    case 1:
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.30f, 3, 1);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").GetComponent<tk2dSprite>().scale = new Vector3(0.30f, 3, 1);

                        break;
                    case 2:
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(0.60f, 3, 1);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").GetComponent<tk2dSprite>().scale = new Vector3(0.60f, 3, 1);
                        break;
                    case 3:
                        GetChild(this.GetComponent<Transform>(), "left").gameObject.SetActive(true);
                        GetChild(this.GetComponent<Transform>(), "right").gameObject.SetActive(true);

                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser").GetComponent<tk2dSprite>().scale = new Vector3(1, 3, 1);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").gameObject.SetActive(true);
                        GetChild(GetChild(this.GetComponent<Transform>(), "Pao"), "Lasser1").GetComponent<tk2dSprite>().scale = new Vector3(1, 3, 1);
                        break;
                }
            }
            i++;
        }
    }
    /// <summary>
    /// This loop enumerates only the direct children of Parent, so nested parts are reached by
    /// chaining calls such as GetChild(GetChild(..., "Pao"), "Lasser"). It returns null when no
    /// child matches, and every caller uses the result at once, so the named children must exist.
    /// </summary>
    Transform GetChild(Transform Parent, string ChildName)
    {
        foreach (Transform child in Parent.GetComponent<Transform>())
        {
            if (child.name == ChildName)
            {
                return child;
            }
        }
        return null;
    }
    /// <summary>
    /// Reads the shot level for the current tank kind, or 0 if the kind matches none of the three,
    /// and spawns that many show bullets at one point 0.5 units above Pao. Only levels 2, 3, 5 and
    /// 7 spawn anything. Level 5, for example, gives 5 bullets per 0.18 s tick, about 28 per
    /// second.
    /// </summary>
    void CreateShowBulet()
    {
        int shotLevel=0;
        if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
        {
            shotLevel = PlayerPrefs.GetInt("LowTankShot");
        }
        else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
        {
            shotLevel = PlayerPrefs.GetInt("MiddleTankShot");
        }
        else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
        {
            shotLevel = PlayerPrefs.GetInt("HighTankShot");
        }
        switch (shotLevel)
        {
            default:
                break;
            case 2:
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                break;
            case 3:
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                break;
            case 5:
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                break;
            case 7:
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                Pretab.Spawn(new Vector3(Pao.transform.position.x, Pao.transform.position.y + 0.5f, Pao.transform.position.z));
                break;

        }
    }

}
