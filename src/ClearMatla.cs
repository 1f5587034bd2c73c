/*
 * Drives a paint-or-erase tool on a shared Paint surface. Pressing the tool writes its start
 * point, brush rect, mode and target texture into MyPaint, starts its sound and shows the water
 * effect. While the tool is held, Update polls MyPaint.CheckPixel(). A Draw tool completes at 99.5
 * or more, and a Clear tool completes at 2 or less. On completion the drag stops and the tool
 * returns home. Draw activates Next at once, while Clear wipes the surface and hands over 1.1
 * seconds later through CheckFinishMyGr.
 */
using UnityEngine;

public class ClearMatla : MonoBehaviour {


    public Paint MyPaint;

    public Transform PositionBegin;

    public ActiveToPlay Next;
    public GameObject Particles;

   public int RectPaint_Width;
   public int RectPaint_Height;

    public PaintType myType;

    public Texture2D TargetTexture;

    public bool FinishGr;

    public GameObject effWater;

    public GameObject CurrentGR;
    public GameObject NextGr;

	private bool check;
    public AudioClip audioeff;

    public bool IsLoopSound;

    public enum PaintType
    {
        Draw,
        Clear
    };

    
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (check)
        {
            // CheckPixel is treated as a percentage. Both branches clear check, so completion
            // happens once and further frames do nothing.
            if (MyPaint.CheckPixel() >= 99.5f && myType == PaintType.Draw)
            {
                if (Particles != null)
                {
                    Instantiate(Particles,transform.position,Quaternion.identity);
                }

                if (GameObject.Find("BGScreen") != null)
                {
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                }

                GetComponent<DrapItem>().StopMove();

                GetComponent<DrapItem>().SetPosDefault(false);
                check = false;
                 Next.Active();
            }
            else if (MyPaint.CheckPixel() <= 2 && myType == PaintType.Clear)
            {
                if (effWater != null)
                {
                    effWater.SetActive(false);
                }

                // The effect sound may be looping, so it is stopped here and does not continue
                // after the surface is cleared.
                audio.Stop();


                if (GameObject.Find("BGScreen") != null)
                {
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                }

                if (Particles != null)
                {
                    Instantiate(Particles, transform.position, Quaternion.identity);
                }
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(false);
                check = false;
                MyPaint.ClearAll();
                // During the 1.1-second delay check stays false, so nothing here runs again before
                // the hand-over.
                Invoke("CheckFinishMyGr", 1.1f);
            }
        }
    }

    void CheckFinishMyGr()
    {
        // With FinishGr the whole group is tweened away and the next group is shown, and Next is
        // not activated. Without it, Next is activated within the same group.
        if (FinishGr)
        {
            CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
            NextGr.SetActive(true);
           
        }
        else
        {
            Next.Active();
        }
    }

    void OnMouseDown()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (GameObject.Find("BG") != null)
        {
            GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
        }

        // The click sound has already played, but a disabled ClearMatla stops here before touching
        // the shared Paint.
        if (!this.GetComponent<ClearMatla>().enabled)
        {
            return;
        }

        // Each tool writes its own settings into the one Paint on every press, so whichever tool
        // was pressed last decides how Paint behaves.
        MyPaint.SetTargetBegin(PositionBegin);
        MyPaint.RectPaint_Width = RectPaint_Width;
        MyPaint.RectPaint_Height = RectPaint_Height;

        if (myType == PaintType.Draw)
        {
            MyPaint.myType = Paint.PaintType.Draw;
            MyPaint.TargetTexture = TargetTexture;
        }
        else
        {
            MyPaint.myType = Paint.PaintType.Clear;
        }

		// Setting check here means progress is judged only from press to release.
		check = true;

        PlayAudioEff();

        if (effWater != null)
        {
            effWater.SetActive(true);
        }

      
    }

    void PlayAudioEff()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
        {
            audio.clip = audioeff;
            if (IsLoopSound)
            {
                // A looping sound keeps playing until release or clear completion stops it.
                audio.loop = true;
            }
            else
            {
                audio.loop = false;
            }
            audio.Play();
        }
    }

    void OnMouseUp()
    {
        audio.Stop();
        if (!this.GetComponent<ClearMatla>().enabled)
        {
            return;
        }

        // Switching Paint to Default ends painting on release. Clearing check stops Update from
        // judging progress until the next press.
        MyPaint.myType = Paint.PaintType.Default;
        print(MyPaint.CheckPixel());
        check = false;

        if (effWater != null)
        {
            effWater.SetActive(false);
        }
       
	}
}
