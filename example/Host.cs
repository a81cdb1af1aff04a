// The host's part, shared by the start and the tests: finds the scene's objects by path ("Root/child"),
// and delivers NGUI's clicks and the jump board's trigger as messages.
using UnityEngine;

public static class Host
{
    public static Transform Find(string path)
    {
        string[] parts = path.Split('/', 2);
        Transform root = GameObject.Find(parts[0])?.transform;
        return parts.Length == 1 || root == null ? root : root.Find(parts[1]);
    }

    public static bool Shown(string path) => Find(path) != null && Find(path).gameObject.activeSelf;

    public static string Text(string path) => Find(path).GetComponent<UILabel>().text;

    public static void Click(string path)
    {
        Find(path).gameObject.SendMessage("OnClick");
        Engine.Step(0.02f);
    }

    public static void EnterBoard() => Find("HelixRot/Helix3/JumpBoard").gameObject.SendMessage("OnTriggerEnter", Find("Sphere").GetComponent<Collider>());
}
