// Stand-in for the scenes and UI prefabs that the Unity editor holds: blank placeholders with just the
// objects, components and public fields that the scripts look up; no art, meshes or sound.
using System.Linq;
using System.Reflection;
using HelixJump;

namespace UnityEngine
{
    static class Scenes
    {
        // Builds a scene: StartScene is empty here (the start menu's scripts are not in this project).
        internal static void Build(string scene)
        {
            if (scene != "JumpyBallScene") return;
            Transform cameraMove = Root<CameraMove>("CameraMove");
            Transform camera = Node(cameraMove, "camera");
            camera.localPosition = new Vector3(0, 3, -8);
            camera.gameObject.tag = "MainCamera";
            camera.gameObject.AddComponent<Camera>();
            camera.gameObject.AddComponent<effectsMove>();

            Transform ball = Root<BallJump>("Sphere");
            ball.localPosition = new Vector3(0.4735f, 0, -3.08f);
            ball.gameObject.tag = "Sphere";
            ball.gameObject.AddComponent<Rigidbody>();
            ball.gameObject.AddComponent<Collider>();
            ball.gameObject.AddComponent<effectsMove>();
            Node(ball, "Diamond").gameObject.SetActive(false);

            Transform helixRot = Root<HelixRot>("HelixRot");
            Material[] helixMaterials = Materials("helix");
            for (int i = 0; i < 4; i++)
            {
                HelixCreate helix = Add<HelixCreate>(helixRot, "Helix" + i);
                helix.transform.localPosition = new Vector3(0, -4 * i, 0);
                helix.materials = helixMaterials;
                helix.gameObject.AddComponent<Renderer>().material = helixMaterials[0];
            }
            Add<Collider>(helixRot, "Helix3/JumpBoard").gameObject.AddComponent<JumpDie>();

            Transform cylinder = Root<CylinderChange>("Cylinder");
            Material[] cylinderMaterials = cylinder.GetComponent<CylinderChange>().materials = Materials("cylinder");
            cylinder.gameObject.AddComponent<Renderer>().material = cylinderMaterials[0];

            Transform backColor = Root<BackColorChange>("BackColorChange");
            backColor.GetComponent<BackColorChange>().colors = new Color[] { new Color(0.6f, 0.8f, 1), new Color(1, 0.8f, 0.6f), new Color(0.7f, 1, 0.7f), new Color(0.9f, 0.7f, 1) };

            Transform audio = Root<BackAudio>("BackAudio");
            AudioClip[] clips = audio.GetComponent<BackAudio>().clips = new AudioClip[JumpConst.musicNum];
            for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = "music" + i };
            audio.gameObject.AddComponent<AudioSource>().clip = clips[0];

            foreach (Transform root in new[] { cameraMove, ball, helixRot, cylinder, backColor, audio, Root<jumpControl>("Control") })
            {
                root.gameObject.SetActive(true);
            }
        }

        // Builds a fresh prefab "UI/<name>", inactive until it is instantiated.
        internal static Object Prefab(string path)
        {
            string name = path.Substring(3);
            Transform root = Root(name);
            switch (name)
            {
                case "RollballStop":
                    Labels(root, "Score", "TopScore", "Tip", "Diamond/Label");
                    root.Find("Tip").gameObject.SetActive(false);
                    Panel<RollballStop>(root);
                    break;
                case "StopPanel":
                    Panel<StopPanel>(root);
                    break;
                case "RollballScore":
                    root.gameObject.AddComponent<RollballScor>();
                    Add<UISprite>(root, "bg");
                    Labels(root, "ScoreSprite/curScore", "highScore");
                    for (int i = 0; i < 3; i++)
                    {
                        Transform item = Add<RankItem>(root, "Rankback/rankItem (" + i + ")").transform;
                        Labels(item, "index", "nickName", "score");
                        Node(item, "icon/icon_m");
                        Node(item, "icon/icon_w");
                    }
                    Add<UIButton>(root, "ReplayButton");
                    Add<UIButton>(root, "ReturnButton");
                    break;
                case "TipPanel":
                    root.gameObject.AddComponent<TipPanel>();
                    Labels(root, "Tip", "WordTip");
                    break;
                case "FuHuoPanel":
                    Panel<FuHuoPanel>(root);
                    break;
                case "UnLockSkinPanel":
                    Panel<UnLockSkinPanel>(root);
                    break;
            }
            return root.gameObject;
        }

        // A root object, inactive while it is built.
        static Transform Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go.transform;
        }

        static Transform Root<T>(string name) where T : Component
        {
            Transform root = Root(name);
            root.gameObject.AddComponent<T>();
            return root;
        }

        // The object at path "a/b" below parent, made where it is missing.
        static Transform Node(Transform parent, string path)
        {
            foreach (string name in path.Split('/'))
            {
                Transform node = parent.Find(name);
                if (node == null)
                {
                    node = new GameObject(name).transform;
                    node.parent = parent;
                }
                parent = node;
            }
            return parent;
        }

        // The panel, with each of its public widget fields wired to a child of that name, as the editor wires them.
        static void Panel<T>(Transform root) where T : UIBase
        {
            T panel = root.gameObject.AddComponent<T>();
            foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType.IsSubclassOf(typeof(Component))))
            {
                field.SetValue(panel, Node(root, field.Name).gameObject.AddComponent(field.FieldType));
            }
        }

        static T Add<T>(Transform parent, string path) where T : Component => Node(parent, path).gameObject.AddComponent<T>();

        static void Labels(Transform parent, params string[] paths)
        {
            foreach (string path in paths) Add<UILabel>(parent, path);
        }

        static Material[] Materials(string name)
        {
            Material[] materials = new Material[4];
            for (int i = 0; i < materials.Length; i++) materials[i] = new Material { name = name + i };
            return materials;
        }
    }
}
