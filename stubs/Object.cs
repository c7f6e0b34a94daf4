// Stand-in for UnityEngine.Object: names, Instantiate, Destroy and the rule that a destroyed
// object tests false. Not Unity's code; the engine is not rebuilt here.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Clone(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f)
                PlayerLoop.After(t, null, () => Destroy(obj));
            else if (obj is GameObject go)
                go.DestroyTree();
        }

        public static void DestroyObject(Object obj, float t = 0f) => Destroy(obj, t);

        public static T FindObjectOfType<T>() where T : Component =>
            GameObject.live.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c);
    }
}
