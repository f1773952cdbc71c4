/*
 * Fires a missile from this launcher's position about every 1.5 seconds, using the parent's
 * rotation. The timer adds a fixed 0.016 per frame, so a shot comes every 94 frames (94 * 0.016 =
 * 1.504). Pretab.CreatePool runs in Start, before any Spawn call.
 */
using UnityEngine;

public class TankGuideWeponSystem : MonoBehaviour
{
    public TankGuideControll Pretab;

    public float time;
    public AudioClip rocket;
    // Use this for initialization
    void Start()
    {
        time = 0;
        Pretab.CreatePool();
    }

    // Update is called once per frame
    void Update()
    {
        // During game over the timer keeps running, but CreateTankGuide does not fire.
        if (MainGameControll.IsMainGamePause == false)
        {
            time += 0.016f;
            if (time > 1.5f)
            {
                CreateTankGuide();
                time = 0;
            }
        }
    }
    void CreateTankGuide()
    {
        if (GameControll.GameOver == false && MainGameControll.IsCreate == true)
        {
            EffectMusicController.Instance.Play(rocket);
            // This needs a parent transform, because the missile copies the parent's rotation.
            Pretab.Spawn(transform.position).transform.eulerAngles = transform.parent.transform.eulerAngles;
        }
       
    }
}
