// Stand-in for the Unity engine (it can't be had here): cameras with an orthographic projection,
// and audio and animation that record what they were asked to play (the audio device stand-in);
// clips are blank placeholders with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.played.Add(clip.name);
        }
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        string playing;

        public void CrossFade(string clip)
        {
            playing = clip;
        }

        public void Stop()
        {
            playing = null;
        }

        public bool IsPlaying(string clip)
        {
            return playing == clip;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1;

        /// <summary>
        /// The first camera of the scene on screen.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                }
                return null;
            }
        }

        /// <summary>
        /// The camera looks down z; orthographicSize is half the height of its view in world units.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(rect.x * Screen.width + ((point.x - eye.x) / halfWidth + 1) / 2 * pixelWidth,
                rect.y * Screen.height + ((point.y - eye.y) / orthographicSize + 1) / 2 * pixelHeight, point.z - eye.z);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
