using UnityEngine;

/// <summary>
/// 기본 UI (NGUI) 보다 위에 실제 뷰가 렌더되도록 만든 스크립트
/// </summary>
public class RenderFrontThanNGUI : MonoBehaviour {
	[SerializeField]
	private int _RenderQueue = 4000;
	
	private void Start(){
		// 메인 프리팹 설정
		renderer.material.renderQueue = _RenderQueue;
		
		// 자식 프리팹 설정
		Transform thisTransform = transform;
		for (int i = 0; i < thisTransform.childCount; ++i) {
			// Direct children only. Grandchildren keep their own queue, and every child needs a
			// renderer.
			thisTransform.GetChild(i).gameObject.renderer.material.renderQueue = _RenderQueue;
		}
	}
}
