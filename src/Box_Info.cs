/*
 * Builds an axis-aligned rectangle spanning two points and keeps the distance between them; when
 * they lie under half a unit apart, only the length is updated and the rectangle keeps its
 * previous values.
 */
using UnityEngine;

public class Box_Info
{
	public Rect m_DrawRect = new Rect(0, 0, 1, 1);
	public float m_LineLength;

	public Box_Info()
	{
		m_LineLength = 0;
	}

	public void CreateBox(Vector2 a_StartPos, Vector2 a_EndPos)
	{
		// length
		m_LineLength = Vector2.Distance(a_EndPos, a_StartPos);
		
		// return
		if(m_LineLength < 0.5f)
		{
			return;
		}
			
		// position
		Vector2 pos1 = a_StartPos;
		Vector2 pos2 = a_EndPos;
		
		// change position
		if (a_EndPos.x < pos1.x)
		{
			pos1.x = a_EndPos.x;
			pos2.x = a_StartPos.x;
		}
		if (a_EndPos.y < pos1.y)
		{
			pos1.y = a_EndPos.y;
			pos2.y = a_StartPos.y;
		}

		// draw size
		int sizeX = (int)(pos2.x - pos1.x + 1.0f);
		int sizeY = (int)(pos2.y - pos1.y + 1.0f);

		// rect setting
		m_DrawRect.x = pos1.x;
		m_DrawRect.y = pos1.y;
		// Width adds one and truncates: x from 3.0 to 7.6 gives (int)5.6 = 5.
		m_DrawRect.width = sizeX;
		m_DrawRect.height = sizeY;
	}
}
