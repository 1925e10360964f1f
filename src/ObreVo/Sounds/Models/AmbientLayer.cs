using System;

namespace ObreVo.Sounds.Models
{
    /// <summary>
    /// Ambient sound that story tags switch on and off by name.
    /// </summary>
    [Serializable]
    public class AmbientLayer
    {
        public string name;
        public AudioModel audio;
    }
}
