// Stand-in for the Unity engine, not the engine: sprites, renderers, colliders, sound and camera.
// Nothing is drawn and no sound comes out.
namespace UnityEngine
{
    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class AudioSource : Behaviour
    {
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }

        /// <summary>The scene's camera: the first on an active object.</summary>
        public static Camera main
        {
            get { return Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>(); }
        }

        /// <summary>
        /// Screen pixels to world units for an orthographic camera; z is the distance in front of
        /// the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(
                centre.x + (2f * position.x / Screen.width - 1f) * halfWidth,
                centre.y + (2f * position.y / Screen.height - 1f) * halfHeight,
                centre.z + position.z);
        }
    }
}
