/*
 * Measures the world-space extent of this object's mesh, divides its shorter ground side into a
 * square grid of equal cells, and hands out random spawn positions inside cells not used yet.
 * Start must run before GetRanPos because it builds m_LandLattice, where each taken cell is marked
 * true; nothing in this class clears a cell after Start.
 */
using UnityEngine;

public class MapBeatScript : MonoBehaviour 
{	
	/*
	 * 成型されたフィールドの大きさ測定と、ステージごとのランダムスポーン地点設定を行うスクリプト
	 */
	public float  m_LandWidth;											//フィールドの横幅
	public float  m_LandHeight;											//フィールドの縦幅
	public float  m_BlockSize = 10.0f;									//格子の大きさ
	public int    m_BlockCount;											//一辺の格子数
	public int    m_TotalBlockCount;									//総格子数
	/// <summary>
	/// Start values: any vertex within ±10000 replaces them at the first comparison.
	/// </summary>
	public Vector3  m_LandMinSize = new Vector3(10000,10000,10000);		//フィールドの最小サイズ
	public Vector3  m_LandMaxSize = new Vector3(-10000,-10000,-10000);	//フィールドの最大サイズ
	public bool[]   m_LandLattice;										//各格子状態格納用配列

	// Use this for initialization
	void Start () 
	{
		//ブロックの大きさを戻す
		m_BlockSize = 10.0f;
		// Overrides any inspector value with 10.
		Mesh mesh = this.GetComponent<MeshFilter>().mesh;

		//-------------
		// 地形の測定
		//-------------
		Matrix4x4 mtx;
		Vector3 vec = Vector3.zero;
		Vector3 result = Vector3.zero;

		if(mesh != null)
		{
			mtx = new Matrix4x4();
			vec = Vector3.zero;
			result = Vector3.zero;

			for (int i = 0; i < mesh.vertexCount; i++)
			{
				// Converting to world space makes the bounds include the object's position,
				// rotation and scale.
				mtx = this.transform.localToWorldMatrix;
				vec = mesh.vertices[i];
				result = mtx.MultiplyPoint3x4(vec);
			
				//MaxSizeがminより大きいかどうかで更新する必要性を調べる
				if(m_LandMaxSize.x < result.x)
				{
					m_LandMaxSize.x = result.x;
				}
				//MinsizeがResultより小さいかで更新
				if(m_LandMinSize.x  > result.x)
				{
					m_LandMinSize.x = result.x;
				}		
				
				if(m_LandMaxSize.y < result.y)
				{
					m_LandMaxSize.y = result.y;
				}
				if(m_LandMinSize.y  > result.y)
				{
					m_LandMinSize.y = result.y;
				}
				if(m_LandMaxSize.z < result.z)
				{
					m_LandMaxSize.z = result.z;
				}
				if(m_LandMinSize.z  > result.z)
				{
					m_LandMinSize.z = result.z;
				}
			}
		}

		//-------------
		// 先ほど調べたサイズから格子の数を計算する
		//-------------
		//全長、全幅を測る
		m_LandWidth = m_LandMaxSize.x - m_LandMinSize.x;
		// Height is the z extent because the grid lies on the x-z plane; y is measured but not
		// used.
		m_LandHeight = m_LandMaxSize.z - m_LandMinSize.z;
		
		//辺の大きさを調べる
		//横幅の方が小さいならSizeは横幅を採用
		float fSize = m_LandWidth;

		//縦幅の方が小さいならSizeは縦幅を採用
		//正方格子が短い辺に収まるので、スポーン地点はフィールドの外に出ない
		if(m_LandWidth > m_LandHeight)
		{
			fSize = m_LandHeight;
		}
		
		//一辺の分割数を求める
		m_BlockCount = (int)(fSize / m_BlockSize);

		//総数を求める
		//縦横が同じなので
		m_TotalBlockCount = m_BlockCount * m_BlockCount;
		
		//格子格納用配列初期化
		m_LandLattice = new bool[m_TotalBlockCount];
		
		for(int i = 0;i < m_TotalBlockCount;i ++)
		{
			m_LandLattice[i] = false;
		}
	}
	
	//------------
	// ランダムスポーンポイント確定処理
	//------------
	public void GetRanPos(ref Vector2 a_RPos)
	{
		int iNowBlockX = Random.Range(0, this.m_BlockCount);
		int iNowBlockY = Random.Range(0, this.m_BlockCount);
		
		// Cells are numbered row by row, as row times count plus column.
		int iNowBlockNo = iNowBlockY * this.m_BlockCount + iNowBlockX;
		
		bool bLattice = false;
		
		//適当な格子を探す
		for(int i = 0;i < this.m_TotalBlockCount;i ++)
		{
			// Falseなら控えめ格子を設定する
			if(this.m_LandLattice[iNowBlockNo] == false)
			{
				bLattice = true;
				this.m_LandLattice[iNowBlockNo] = true;
				break;
			}	
			//別の格子を探す
			else
			{
				// At most m_TotalBlockCount random draws are tried, and draws can repeat, so a
				// free cell can be missed here.
				iNowBlockX = Random.Range(0, this.m_BlockCount);
				iNowBlockY = Random.Range(0, this.m_BlockCount);
				iNowBlockNo = iNowBlockY * this.m_BlockCount + iNowBlockX;
			}
		}
		
		//控えめ格子を設定outなら始めから探し直し(最初の格子から探す)
		if(bLattice == false)
		{
			// Takes the first free cell in index order; if every cell is taken, the last random
			// cell is returned again.
			for(int i = 0;i < this.m_TotalBlockCount;i ++)
			{
				if(this.m_LandLattice[i] == false)
				{
					this.m_LandLattice[i]= true;
					iNowBlockX = i % this.m_BlockCount;
					iNowBlockY = i / this.m_BlockCount;
					iNowBlockNo = i;
					break;
				}
			}
		}
		
		//空いている格子を探して位置を設定する前に
		//ブロック内のランダム値を求める。
		//ブロック内のX,Zをランダム位置に設定する
		float fDistance = 1.4f;

		float fMinBlock = fDistance;
		// With cell size 10 the offset lies in [1.4, 8.5), keeping the point 1.4 from one cell
		// edge and 1.5 from the other.
		float fMaxBlock = this.m_BlockSize - (fDistance+0.1f); 
		float fRandomX = Random.Range(fMinBlock,fMaxBlock);
		float fRandomZ = Random.Range(fMinBlock,fMaxBlock);

		// Output x is world x and y is world z; with min x -33, column 2 and offset 5, x is -33 +
		// 20 + 5 = -8.
		a_RPos.x = this.m_LandMinSize.x + (m_BlockSize * iNowBlockX) + fRandomX;
		a_RPos.y = this.m_LandMinSize.z + (m_BlockSize * iNowBlockY) + fRandomZ;
	}
}
