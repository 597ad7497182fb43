using UnityEngine;

public class WallScript : MonoBehaviour
{
	public float fWallMoveSpeed;	// 벽 이동 속도
	public bool bPass;
	public Sprite[] sprite;
	public Transform startLine;
	public Transform endLine; // endtLine이 타겟으로 삼은 레이어의 오브젝트에 닿는지 아닌지 판단해서 bool 값을 반환
	int iSpriteNum;
	float fNextSpriteTime;

	void Start()
	{
		bPass = false;
		iSpriteNum = 0;
	}

	bool LineCast()
	{
		return Physics2D.Linecast( startLine.position // in Unity Editor - it is green point
		                          , endLine.position // in Unity Editor - it is red point
		                          , 1 << LayerMask.NameToLayer( "Player" ) ); // which be putted for overlaping expression.
	}

	bool LineCast2()
	{
		return Physics2D.Linecast( startLine.position + new Vector3( 3.0f, 0, 0 ) // in Unity Editor - it is green point
		                          , endLine.position + new Vector3( 3.0f, 0, 0 ) // in Unity Editor - it is red point
		                          , 1 << LayerMask.NameToLayer( "Player" ) ); // which be putted for overlaping expression.
	}

	void Update()
	{
		if( Time.time > fNextSpriteTime )
		{
			fNextSpriteTime = Time.time + 0.1f;
			iSpriteNum++;
			
			// Cycles indices 0, 1, 2 every 0.1 seconds, so sprite needs at least three entries.
			if( iSpriteNum >= 3 )
				iSpriteNum = 0;
			
			gameObject.GetComponent<SpriteRenderer>().sprite = sprite[iSpriteNum];
		}
		
		
		
		// 게임이 시작되지 않았거나 fail이면
		if( GameManagerScript.GetInstance().bProlouge
			|| GameManagerScript.GetInstance().bHitPlayer )
		{
			// Once play stops, the wall turns into a trigger and stops blocking.
			collider2D.isTrigger = true;
			return;
		}

		transform.Translate( -Vector3.right * fWallMoveSpeed * Time.deltaTime );

		// bPass keeps the score from rising every frame while the player stays on the line.
		if( LineCast() && bPass == false ) // 이미 지나간 장애물이면 안튀게
		{
			Camera.main.audio.PlayOneShot(DataPool.GetInstance().arrayAudio[1]);
			bPass = true; // 장애물을 지나갔다
			GameManagerScript.GetInstance().iScore++;
		}

		// The same line shifted 3 units right clears bPass when it touches the player.
		if( LineCast2() )
			bPass = false;

			// 플레이어가 벽에 부딪혔으면 충돌 판정을 없앤다.
		if( GameManagerScript.GetInstance().bHitPlayer )
			collider2D.isTrigger = true;
		
		// 벽을 벗어나면 자동으로 벽 오브젝트 삭제
		if( transform.position.x <= -10.0f )
			Destroy( gameObject );
	}
}
