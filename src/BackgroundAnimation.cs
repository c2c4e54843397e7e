using UnityEngine;

[RequireComponent(typeof (GUITexture))]
public class BackgroundAnimation : MonoBehaviour
{
	public Texture[] bg; //塡入圖片陣列
	public float animSpeed = 1.0f;//每1.0秒換1張圖片
	private float ratio;
	private int index = 0;

	private void Update ()
	{
		// Wraps to the first image after the last one has shown; an empty array keeps index at 0
		// and shows nothing.
		if (index >= bg.Length)//等於或大於圖片陣列長度
		{
			index = 0;//設為第1張圖片
			ratio = 0;//歸0
		}
		
		if (ratio > 1.0f)//比例大於1
		{
			index++;//圖片+1
			ratio = 0;//歸0
		}
		
		// With animSpeed 2, ratio reaches 1 after two seconds, so each image stays about two
		// seconds.
		ratio += Time.deltaTime / animSpeed;//比例 = 系統時間 ÷ 每張圖播放的時間
		
		if (index < bg.Length)//圖片陣列小於最後一張時
			guiTexture.texture = bg[index];//加入圖片
	}
}
