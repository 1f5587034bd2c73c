/*
 * Lets the player paint onto or erase this sprite's own texture and measures progress. Awake
 * counts pixels whose four channels are all above zero, and CheckPixel recounts them as a
 * percentage of that baseline. Each frame, myType picks the mode: Draw copies a rectangle from
 * TargetTexture, Clear zeroes alpha in the rectangle, and Default does nothing. TargetBegin, when
 * set, is used as the brush position instead of the mouse.
 */
using UnityEngine;

public class Paint : MonoBehaviour {
	public bool ClearAwake = false;
	public Texture2D TargetTexture;
	private Texture2D texture; 
	public int RectPaint_Width;
    public int RectPaint_Height;
	public int CountPixels;
	public enum PaintType
	{
		Draw,
		Clear,
		Default
	};
	
	public PaintType myType = PaintType.Default;
	
    private Transform TargetBegin;
	public void SetTargetBegin(Transform T)
	{
		TargetBegin = T;
	}
	
	public void SetTargetTexture(Texture2D T)
	{
		TargetTexture = T;
	}
	
	
	void Awake()
	{
		// Every edit below writes into this same Texture2D that the sprite draws from.
		texture = GetComponent<SpriteRenderer>().sprite.texture;
	    Color[] pixels = texture.GetPixels();
		for(int i=0;i<pixels.Length;i++)
		{
			if(pixels[i].r >0 && pixels[i].g> 0 && pixels[i].b>0 && pixels[i].a >0)
			{
				CountPixels +=1;
			}
		}
	}

	// Use this for initialization
	void Start () {
		if(ClearAwake == true)
		{
			ClearAll();
		}
	}

	
	public void ClearAll()
	{
		Color[] pixels = texture.GetPixels();
		for(int i=0;i<pixels.Length;i++)
		{
			// Only alpha is zeroed and colour is kept, yet CheckPixel then counts nothing, since
			// it requires alpha above zero.
			pixels[i] = new Color(pixels[i].r, pixels[i].g,pixels[i].b,0);
		}
		   
		texture.SetPixels(pixels);
		texture.Apply();
		this.renderer.material.mainTexture = texture;
	}
	
	public void FillAll()
	{
	}
	
	
	
	public float CheckPixel()
	{
		int count = 0;
		Color[] pixels = texture.GetPixels();
	    for(int i = 0; i<pixels.Length; i++)
		{
			if(pixels[i].r >0 && pixels[i].g> 0 && pixels[i].b>0  && pixels[i].a >0)
			{
				count+=1;
			}
		}
		// For example, a baseline of 400 with 100 pixels counted now gives 25. Drawing can add
		// qualifying pixels, so the result can go past 100.
		return (count*100.0f)/CountPixels;
	}
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
		return;
		if(myType == PaintType.Clear)
		{
			ClearTexure(TargetBegin);
		}
		else if(myType == PaintType.Draw)
		{
			PaintTexture(TargetBegin);
		}
	}
	
	
	
	
	
	public void PaintTexture(Transform Target)
		{
			Vector3 position = Vector3.zero;
			if(Target == null)
			{
				position = Camera.main.ScreenToWorldPoint(Input.mousePosition) ;
			}
			else
			{
				position = Target.transform.position;
			}
			// The offset from the sprite centre is scaled at 100 pixels per world unit. An x
			// offset of 0.5 on a 256-wide texture gives column 50 + 128 = 178, and with a width of
			// 20 the loop covers columns 168 to 187.
			position-=this.transform.position;
			int PixelX = (int)(position.x*100)+ texture.width /2;
			int PixelY = (int)(position.y*100)+ texture.height /2;
			
			for(int i= PixelX - RectPaint_Width/2; i< PixelX+RectPaint_Width/2; i++)
			{
				for(int j= PixelY - RectPaint_Height/2; j< PixelY+RectPaint_Height/2; j++)
				{
				   	Color color = TargetTexture.GetPixel(i,j);
					texture.SetPixel(i,j,color);
				}
			}
			texture.Apply();
		    this.renderer.material.mainTexture = texture;
		}
		
		private void ClearTexure(Transform Target)
		{
			Vector3 position = Vector3.zero;
			if(Target == null)
			{
				position = Camera.main.ScreenToWorldPoint(Input.mousePosition) ;
			}
			else
			{
				position = Target.transform.position;
			}
			position-=this.transform.position;
			int PixelX = (int)(position.x*100)+ texture.width /2;
			int PixelY = (int)(position.y*100)+ texture.height /2;
			
			for(int i= PixelX - RectPaint_Width/2; i< PixelX+RectPaint_Width/2; i++)
			{
				for(int j= PixelY - RectPaint_Height/2; j< PixelY+RectPaint_Height/2; j++)
				{
				   	// Colour is kept and only alpha drops to 0, so the pixel stops counting in
				   	// CheckPixel.
				   	Color color = texture.GetPixel(i,j);
					color = new Color(color.r,color.g,color.b,0.0f);
					texture.SetPixel(i,j,color);
				}
			}
			texture.Apply();
		    this.renderer.material.mainTexture = texture;
			
		  
		}
}
