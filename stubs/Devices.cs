// Stand-in for Unity's sound, particles and art: nothing is heard or drawn. Sounds and particle
// effects print a line on standard output; AudioClip and Sprite carry a name only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[audio] {gameObject.name} plays {clip?.name}");
        public void Stop() => Console.WriteLine($"[audio] {gameObject.name} stops");
        void OnEnable() { if (clip != null && playOnAwake) PlayOneShot(clip); }
    }

    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public float duration = 1;
        double? playedAt;

        public void Play()
        {
            playedAt = Engine.now;
            Console.WriteLine($"[particle] {gameObject.name} plays at {transform.position}");
        }

        public void Stop(bool withChildren = true)
        {
            playedAt = null;
            if (withChildren) foreach (var child in Children()) child.Stop();
        }

        /// <summary>True from Play until duration seconds pass or Stop, or while a child system is alive.</summary>
        public bool IsAlive(bool withChildren = true) =>
            Engine.now - playedAt < duration - 1e-6 || withChildren && Children().Any(child => child.IsAlive());

        IEnumerable<ParticleSystem> Children() =>
            Engine.Objects.Where(o => o.transform.parent == transform).Select(o => o.GetComponent<ParticleSystem>()).Where(p => p != null);

        void Awake() { if (playOnAwake) Play(); }
    }
}
