/*
 * Moves an object down by Speed * 0.016 each frame (0.08 units at the default Speed of 5). The
 * object is destroyed once it leaves the background bounds; the right edge allows 1 extra unit.
 */
using UnityEngine;

public class WanControll : MonoBehaviour {




    public float Speed =5;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.x < 20000)
        {
            this.transform.Translate(Vector3.down * 0.016f * Speed);

        }
        Return();
    }

    void Return()
    {
        if (this.transform.position.y < Camara.BGbottom||
            this.transform.position.x < Camara.BGleft ||
            this.transform.position.x > Camara.BGright+1 ||
           this.transform.position.y > Camara.BGHeight)
        {
            if (this.transform.position.x < 1000)
            {
                Destroy(this.gameObject);
            }
        }
    }



}
