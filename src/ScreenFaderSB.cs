using UnityEngine;
using UnityEngine.UI;

public class ScreenFaderSB : MonoBehaviour {
    bool IsFadeIn;
    bool IsFadeOut;
    public Image FaderImage;
    public static ScreenFaderSB SF_Instance;

    float speed = 1f;

    void Start ()
    {
        SF_Instance = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(IsFadeIn)
        {            
            FadeIn();           
        }

        if (IsFadeOut)
        {
            FadeOut();   
        }

	}

    /// <summary>
    /// The alpha step is 0.01 plus speed times deltaTime, so about 1/(0.01+deltaTime) frames; at 60
    /// fps that is about 37 frames, a little over half a second.
    /// </summary>
    public void FadeIn()
    {
        // Setting the flag lets Update keep calling this method until alpha reaches 1, so a single
        // call starts the whole fade; a running fade-out stops.
        IsFadeIn = true;
        IsFadeOut = false;
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + (0.01f+speed* Time.deltaTime));
        if(FaderImage.color.a>=1)
        {
            IsFadeIn = false;
        }

    }
    public void FadeOut()
    {
        IsFadeOut = true;
        IsFadeIn = false;
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - (0.01f+ speed * Time.deltaTime));
        if (FaderImage.color.a <= 0)
        {
            IsFadeOut = false;
        }
    }
}
