using UnityEngine;
using System.Linq;
using System.Reflection;

/// <summary>
/// A button's click: sends functionName to the scene's scripts on the root object, or to its own
/// object when selfFlg is set, with the argument shaped to the method that receives it: none,
/// int (intArgument), string (strArgument) or string[] {intArgument, strArgument}.
/// </summary>
public class GameButtonManager : MonoBehaviour {
	public string functionName;
	public string strArgument;
	public int intArgument;
	public bool selfFlg;

	void OnClick() {
		if (string.IsNullOrEmpty(functionName)) return;

		GameObject target = selfFlg ? gameObject : transform.root.gameObject;
		// An overloaded handler is taken with an argument only when the button holds one.
		bool hasArgument = intArgument != 0 || !string.IsNullOrEmpty(strArgument);
		foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) {
			MethodInfo method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == functionName)
				.OrderBy(m => (m.GetParameters().Length > 0) == hasArgument ? 0 : 1).FirstOrDefault();
			if (method == null) continue;
			ParameterInfo[] param = method.GetParameters();
			if (param.Length == 0) {
				target.SendMessage(functionName);
			} else if (param[0].ParameterType == typeof(int)) {
				target.SendMessage(functionName, intArgument);
			} else if (param[0].ParameterType == typeof(string[])) {
				target.SendMessage(functionName, new string[] { intArgument.ToString(), strArgument });
			} else {
				target.SendMessage(functionName, strArgument);
			}
			return;
		}
		target.SendMessage(functionName);
	}
}
