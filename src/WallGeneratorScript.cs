using UnityEngine;

// 벽을 랜덤하게 생성하는 클래스
public class WallGeneratorScript : MonoBehaviour
{
	private float nextCreateTime;
	public float createRate; // 새벽이 생성될 주기

	void Update()
	{
		// 게임이 시작되지 않았거나 fail이면
		if( GameManagerScript.GetInstance().bProlouge
			|| GameManagerScript.GetInstance().bHitPlayer )
				return;
		
		// 일정 주기마다 벽 생성한다
		if( Time.time > nextCreateTime )
		{
			// The next spawn is timed from now, so paused frames never queue a burst of walls.
			nextCreateTime = Time.time + createRate;

			GameObject obj = Instantiate( DataPool.GetInstance().wallObject ) as GameObject;
			// Walls spawn at x 10 with a random height between -1.8 and 3.0.
			obj.transform.position = new Vector2( 10.0f, Random.Range( -1.8f, 3.0f ) );
		}
	}
}
