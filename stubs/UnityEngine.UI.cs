// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Button : Behaviour { }

public class Image : Behaviour { public Sprite sprite; }
