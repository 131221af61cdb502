// Stand-in of the iTween tweening plug-in: only what the game's scripts call, linear easing.
// Each call adds one iTween component to the target; its Update waits out the delay, reads the
// start values, moves them frame by frame and sends onupdate/oncomplete by message.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour {
	
	public enum EaseType {
		easeInBack, easeInExpo, easeInOutBack, easeInOutCubic, easeInOutExpo, easeInOutSine,
		easeInSine, easeOutBack, easeOutBounce, easeOutSine, linear
	}
	public enum LoopType { none, loop, pingPong }
	
	// A new tween replaces a running one of the same kind on its object when it starts.
	enum Kind { Move, Rotate, Scale, Color, Value, Look }
	
	Kind kind;
	bool relative;		// MoveBy, MoveAdd, RotateBy: amounts are added to the start values
	Hashtable args;
	float delay, duration, elapsed;
	bool started, done, local;
	LoopType loop;
	Vector3 from, to;
	Vector3[] path;		// polyline from the start position (unless movetopath is false) through the given points
	float pathLength;
	Color fromColor, toColor;
	float fromValue, toValue, value;
	Quaternion fromRot, toRot;
	
	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}
	
	public static void MoveTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Move, false); }
	public static void MoveBy(GameObject target, Hashtable args){ Launch(target, args, Kind.Move, true); }
	public static void MoveAdd(GameObject target, Hashtable args){ Launch(target, args, Kind.Move, true); }
	public static void RotateTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Rotate, false); }
	public static void RotateBy(GameObject target, Hashtable args){ Launch(target, args, Kind.Rotate, true); }
	public static void ScaleTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Scale, false); }
	public static void ColorTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Color, false); }
	public static void ValueTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Value, false); }
	public static void LookTo(GameObject target, Hashtable args){ Launch(target, args, Kind.Look, false); }
	
	public static void FadeTo(GameObject target, float alpha, float time){
		Launch(target, Hash("alpha", alpha, "time", time), Kind.Color, false);
	}
	
	public static void LookTo(GameObject target, Vector3 looktarget, float time){
		Launch(target, Hash("looktarget", looktarget, "time", time), Kind.Look, false);
	}
	
	/// <summary>
	/// Ends every tween on the object at once, without callbacks.
	/// </summary>
	public static void Stop(GameObject target){
		if(target == null) return;
		foreach(iTween t in target.GetComponents<iTween>()){
			t.done = true;
			Destroy(t);
		}
	}
	
	public static void DrawPathGizmos(Vector3[] path){
	}
	
	static void Launch(GameObject target, Hashtable args, Kind kind, bool relative){
		if(target == null) return;
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.relative = relative;
		t.args = args;
		t.delay = t.Num("delay", 0);
		t.local = t.Flag("islocal");
		t.loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
	}
	
	void Update(){
		// A tween copied with its object by Instantiate has no arguments and does nothing.
		if(done || args == null) return;
		if(!started){
			delay -= Time.deltaTime;
			if(delay > 0.0001f) return;
			// The time the delay overshot this frame counts as tween time.
			elapsed = -delay;
			Begin();
		}else{
			elapsed += Time.deltaTime;
		}
		
		bool end = false;
		float p;
		if(duration <= 0){
			p = 1;
			end = true;
		}else if(loop == LoopType.loop){
			p = (elapsed % duration) / duration;
		}else if(loop == LoopType.pingPong){
			p = (elapsed % (2 * duration)) / duration;
			if(p > 1) p = 2 - p;
		}else{
			end = elapsed + 0.0001f >= duration;
			p = end ? 1 : Mathf.Clamp01(elapsed / duration);
		}
		
		Apply(p);
		if(args["onupdate"] is string){
			Send("onupdate", "onupdatetarget", kind == Kind.Value ? (object)value : args["onupdateparams"], gameObject);
		}
		if(end && !done){
			done = true;
			GameObject self = gameObject;
			Destroy(this);
			// Sent after this tween is gone, so a tween started by the callback is left alone.
			Send("oncomplete", "oncompletetarget", args["oncompleteparams"], self);
		}
	}
	
	/// <summary>
	/// Runs when the delay ends: stops running tweens of the same kind (value tweens run side by side,
	/// as in iTween) and reads the start values.
	/// </summary>
	void Begin(){
		started = true;
		foreach(iTween t in gameObject.GetComponents<iTween>()){
			if(t != this && t.started && !t.done && t.kind == kind && kind != Kind.Value){
				t.done = true;
				Destroy(t);
			}
		}
		
		duration = Num("time", 1);
		Transform tr = transform;
		switch(kind){
		case Kind.Move:
			from = Pos();
			if(args.Contains("path")){
				Vector3[] points = args["path"] as Vector3[];
				Transform[] marks = args["path"] as Transform[];
				int count = points != null ? points.Length : marks.Length;
				// With movetopath false the object jumps to the first point, as iTween does.
				int first = args["movetopath"] is bool && !(bool)args["movetopath"] ? 0 : 1;
				path = new Vector3[count + first];
				path[0] = from;
				for(int i = 0; i < count; i++){
					path[i + first] = points != null ? points[i] : At(marks[i]);
				}
				pathLength = 0;
				for(int i = 1; i < path.Length; i++){
					pathLength += Vector3.Distance(path[i - 1], path[i]);
				}
			}else{
				if(relative){
					to = from + Axes(args["amount"] is Vector3 ? (Vector3)args["amount"] : Vector3.zero);
				}else{
					object o = args["position"];
					to = Axes(o is Transform ? At((Transform)o) : o is Vector3 ? (Vector3)o : from);
				}
				pathLength = Vector3.Distance(from, to);
			}
			if(args.Contains("speed")){
				float speed = Num("speed", 1);
				duration = speed > 0 ? pathLength / speed : 0;
			}
			break;
		case Kind.Rotate:
			from = local ? tr.localEulerAngles : tr.eulerAngles;
			if(relative){
				to = from + Axes(args["amount"] is Vector3 ? (Vector3)args["amount"] : Vector3.zero);
			}else{
				object o = args["rotation"];
				Transform mark = o as Transform;
				if(mark != null) to = local ? mark.localEulerAngles : mark.eulerAngles;
				else to = o is Vector3 ? (Vector3)o : from;
				to = Axes(to);
			}
			break;
		case Kind.Scale:
			from = tr.localScale;
			object s = args["scale"];
			to = Axes(s is Transform ? ((Transform)s).localScale : s is Vector3 ? (Vector3)s : from);
			break;
		case Kind.Color:
			Renderer r = gameObject.renderer;
			fromColor = r != null ? r.material.color : Color.white;
			toColor = fromColor;
			if(args["color"] is Color) toColor = (Color)args["color"];
			if(args.Contains("alpha")) toColor.a = Num("alpha", 1);
			break;
		case Kind.Value:
			fromValue = Num("from", 0);
			toValue = Num("to", 0);
			break;
		case Kind.Look:
			fromRot = tr.rotation;
			Vector3 dir = LookPoint() - tr.position;
			toRot = dir.magnitude > 0.00001f ? Quaternion.LookRotation(dir) : fromRot;
			break;
		}
	}
	
	void Apply(float p){
		Transform tr = transform;
		switch(kind){
		case Kind.Move:
			Vector3 before = tr.position;
			SetPos(path != null ? OnPath(p) : Vector3.Lerp(from, to, p));
			Vector3 moved = tr.position - before;
			if(Flag("orienttopath") && moved.magnitude > 0.00001f){
				tr.LookAt(tr.position + moved);
			}
			if(args.Contains("looktarget")){
				Vector3 look = LookPoint();
				if((look - tr.position).magnitude > 0.00001f) tr.LookAt(look);
			}
			break;
		case Kind.Rotate:
			Vector3 e = relative ? Vector3.Lerp(from, to, p) : new Vector3(
				Mathf.LerpAngle(from.x, to.x, p), Mathf.LerpAngle(from.y, to.y, p), Mathf.LerpAngle(from.z, to.z, p));
			if(local) tr.localRotation = Quaternion.Euler(e);
			else tr.rotation = Quaternion.Euler(e);
			break;
		case Kind.Scale:
			tr.localScale = Vector3.Lerp(from, to, p);
			break;
		case Kind.Color:
			Renderer r = gameObject.renderer;
			if(r != null) r.material.color = Color.Lerp(fromColor, toColor, p);
			break;
		case Kind.Value:
			value = Mathf.Lerp(fromValue, toValue, p);
			break;
		case Kind.Look:
			tr.rotation = Quaternion.Slerp(fromRot, toRot, p);
			break;
		}
	}
	
	/// <summary>
	/// The point at fraction p of the path's length, so the speed along it stays even.
	/// </summary>
	Vector3 OnPath(float p){
		float d = p * pathLength;
		for(int i = 1; i < path.Length; i++){
			float seg = Vector3.Distance(path[i - 1], path[i]);
			if(seg > 0 && d <= seg) return Vector3.Lerp(path[i - 1], path[i], d / seg);
			d -= seg;
		}
		return path[path.Length - 1];
	}
	
	// The callback goes to the given target object, or else to the tweened one.
	void Send(string key, string targetKey, object param, GameObject self){
		string method = args[key] as string;
		if(method == null) return;
		object o = args[targetKey];
		GameObject target = o != null ? o as GameObject : self;
		if(target != null) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}
	
	// The x, y and z keys set single axes and keep the others.
	Vector3 Axes(Vector3 v){
		if(args.Contains("x")) v.x = Num("x", 0);
		if(args.Contains("y")) v.y = Num("y", 0);
		if(args.Contains("z")) v.z = Num("z", 0);
		return v;
	}
	
	Vector3 LookPoint(){
		object o = args["looktarget"];
		if(o is Transform) return ((Transform)o).position;
		return o is Vector3 ? (Vector3)o : transform.position;
	}
	
	Vector3 At(Transform t){ return local ? t.localPosition : t.position; }
	Vector3 Pos(){ return local ? transform.localPosition : transform.position; }
	
	void SetPos(Vector3 v){
		if(local) transform.localPosition = v;
		else transform.position = v;
	}
	
	float Num(string key, float fallback){
		return args[key] != null ? System.Convert.ToSingle(args[key]) : fallback;
	}
	
	bool Flag(string key){ return args[key] is bool && (bool)args[key]; }
}
