/*
 * Turns the camera from its starting angles toward power along shockCurve over time seconds, then
 * calls onDone. It steps through a zero-delay self-Invoke using unscaled time, so it keeps running
 * while timeScale is 0.
 */
using UnityEngine;
using System;

public class CameraShock : MonoBehaviour {
	
	//震动的幅度
	public AnimationCurve shockCurve;
	public Vector3 power;
	//震动的时间
	public float time;
	private float timer;
	Vector3 _eular;
	//震动结束后的回调
	Action onDone;
	void Start () {
		_eular = transform.eulerAngles;
	}

	//震动
	public void Shock(Vector3 power, float time) {
		this.power = power;
		this.time = time;
		//振动器开启	重置计时器
		timer = 0;
		CancelInvoke();
		DoShock();
	}

	public void Shock(Action onDone) {
		this.onDone = onDone;
		timer = 0;
		CancelInvoke();
		DoShock();
	}
	
	public void DoShock() {
		//每一帧不停调用自己
		Invoke("DoShock", 0f);
		if (timer < time) {
			timer += Time.unscaledDeltaTime;
		}
		// Once timer reaches time, this value is at least 1, which ends the loop below.
		float remapTime = timer / time; // 0 ~ 1

		Vector3 currentEular = Vector3.Lerp(_eular, power, shockCurve.Evaluate(remapTime));
		
		transform.rotation = Quaternion.Euler(currentEular);
		//振动时间结束了 就停止 并且调用回掉函数
		if (remapTime >= 1) {
			if (onDone != null) onDone();
			CancelInvoke();
		}
	} 
}
