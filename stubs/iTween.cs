// Stand-in for the iTween tween plug-in, which no package registry serves: a small working replacement,
// not iTween's code, with only the calls that the game makes. A tween is a component on the moved object
// that eases its position or euler angles to the target over "time", then sends "oncomplete" to
// "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutExpo }

    bool _rotate;
    Vector3 _from;
    Vector3 _to;
    float _time;
    float _elapsed;
    GameObject _completeTarget;
    string _complete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    /// <summary>Ends every tween of the object, without their oncomplete.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._rotate = rotate;
        tween._from = rotate ? target.transform.eulerAngles : target.transform.position;
        tween._to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
        tween._time = Convert.ToSingle(args["time"]);
        tween._completeTarget = (GameObject)args["oncompletetarget"];
        tween._complete = (string)args["oncomplete"];
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        float eased = _elapsed >= _time ? 1f : EaseInOutExpo(_elapsed / _time);
        Vector3 value = new Vector3(_from.x + (_to.x - _from.x) * eased, _from.y + (_to.y - _from.y) * eased,
            _from.z + (_to.z - _from.z) * eased);
        if (_rotate) transform.eulerAngles = value;
        else transform.position = value;
        if (_elapsed >= _time)
        {
            Destroy(this);
            if (_completeTarget != null && _complete != null) _completeTarget.SendMessage(_complete);
        }
    }

    static float EaseInOutExpo(float t)
    {
        if (t < 0.5f) return 0.5f * (float)Math.Pow(2, 20 * t - 10);
        return 1f - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
    }
}
