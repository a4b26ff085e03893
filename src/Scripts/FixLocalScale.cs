/*
 * Keeps the object's visible size steady on start, on each enable and in the editor. It divides
 * the base scale by the ratio of the parent's current scale to parentScale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixLocalScale : MonoBehaviour {

	//修正本地坐标
	Vector3 baseScale;
	public Vector3 parentScale = Vector3.one;
	Vector3 parentAfter = Vector3.one;
	void Start () {
		if (baseScale == Vector3.zero) {
			baseScale = transform.localScale;
		}
		//判断父级是否存在
		if (transform.parent) {
			//获取父级物体之后的本地坐标
			parentAfter = transform.parent.localScale;
		}
		//计算每个x，y，z轴 之后的除一个不变的本地坐标 
		float x = parentAfter.x / parentScale.x;
		float y = parentAfter.y / parentScale.y;
		float z = parentAfter.z / parentScale.z;
		//将x，y，z修复至原先的本地大小，先除参照物/物本地坐标
		transform.localScale = new Vector3(baseScale.x / x, baseScale.y / y, baseScale.z / z);
	}

	void OnEnable() {
		Start();
	}
}
