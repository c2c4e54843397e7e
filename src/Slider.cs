using UnityEngine;

[RequireComponent(typeof (GUITexture))]
public class Slider : MonoBehaviour
{
	public Texture[] Slides; //插入單張圖片
	private int index = 0;	 //宣告一個變數為 0
	
	private void Update()
	{
		// Each left-button release advances one slide.
		if (Input.GetMouseButtonUp(0)) //滑鼠左鍵結束放開按鍵
		index++; //變數 + 1 ~ 每按一次左鍵 + 1
		
		if (index < Slides.Length) //如果小於Slides中圖片的數量
		guiTexture.texture = Slides[index]; //變更選擇好的圖片
		else
		{
			// Once past the last slide, scene 1 loads if available; the texture is hidden either
			// way.
			if (Application.CanStreamedLevelBeLoaded(1))  //如果切換場景判斷式為真
			Application.LoadLevel(1); //切換場景
			guiTexture.enabled = false; //GUI取消顯示
		}
	}
}
