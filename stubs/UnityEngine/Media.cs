// Stand-in for the Unity engine: audio, video, animator, textures, sprites, materials, renderers and text assets.
// Sound and video play in simulated time (ticked on StandIn.OnFrame); what would be heard or shown is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Keeps audio, video, animator, texture, material and renderer state in memory, with no sound,
    /// picture or GPU behind it. AudioSource, VideoPlayer and Animator register with MediaClock
    /// when they start, and each StandIn frame advances them. Audio sources and video players are
    /// advanced by unscaled frame time and leave the clock once Advance reports nothing left to do.
    /// Animators are advanced by scaled time while active and enabled, and leave only once
    /// destroyed. Starts, pauses and stops are printed through StandIn.Print instead of being heard
    /// or shown. WAV bytes become AudioClip samples, and PNG bytes are decoded into or encoded from
    /// a Texture2D's Color32 array.
    /// </summary>
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, BGRA32 = 14 }
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    // Media components that live in simulated time: each registers itself while it has something to advance.
    internal static class MediaClock
    {
        static readonly List<AudioSource> sources = new List<AudioSource>();
        static readonly List<Video.VideoPlayer> players = new List<Video.VideoPlayer>();
        static readonly List<Animator> animators = new List<Animator>();

        static MediaClock()
        {
            StandIn.OnFrame += Tick;
            StandIn.OnReset += () => { sources.Clear(); players.Clear(); animators.Clear(); };
        }

        internal static void Add(AudioSource s) { if (!sources.Contains(s)) sources.Add(s); }
        internal static void Add(Video.VideoPlayer p) { if (!players.Contains(p)) players.Add(p); }
        internal static void Add(Animator a) { if (!animators.Contains(a)) animators.Add(a); }

        static void Tick()
        {
            float dt = Time.unscaledDeltaTime;
            foreach (AudioSource s in sources.ToArray())
            {
                if (!s.Advance(dt)) sources.Remove(s);
            }
            foreach (Video.VideoPlayer p in players.ToArray())
            {
                if (!p.Advance(dt)) players.Remove(p);
            }
            foreach (Animator a in animators.ToArray())
            {
                if (a == null) animators.Remove(a);
                else if (a.isActiveAndEnabled) a.Advance(Time.deltaTime);
            }
        }
    }

    public partial class AudioClip
    {
        float[] data = new float[0];
        int sampleCount;
        int channelCount = 1;
        int sampleRate = 44100;

        public int samples => sampleCount;
        public int channels => channelCount;
        public int frequency => sampleRate;
        public float length => sampleRate > 0 ? (float)sampleCount / sampleRate : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.sampleCount = lengthSamples;
            clip.channelCount = channels;
            clip.sampleRate = frequency;
            clip.data = new float[lengthSamples * channels];
            return clip;
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            if (this.data.Length == 0) return false;
            int start = offsetSamples * channelCount;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = this.data[(start + i) % this.data.Length];
            }
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (this.data.Length == 0) return false;
            int start = offsetSamples * channelCount;
            for (int i = 0; i < data.Length; i++)
            {
                this.data[(start + i) % this.data.Length] = data[i];
            }
            return true;
        }

        // A RIFF/WAVE file: PCM 8, 16, 24 or 32 bit, or 32-bit float.
        internal static AudioClip FromWav(string name, byte[] bytes)
        {
            if (bytes.Length < 12 || Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF" || Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
            {
                return null;
            }
            int format = 1, channels = 1, rate = 44100, bits = 16;
            int pos = 12;
            while (pos + 8 <= bytes.Length)
            {
                string id = Encoding.ASCII.GetString(bytes, pos, 4);
                int size = BitConverter.ToInt32(bytes, pos + 4);
                int body = pos + 8;
                if (id == "fmt ")
                {
                    format = BitConverter.ToUInt16(bytes, body);
                    channels = BitConverter.ToUInt16(bytes, body + 2);
                    rate = BitConverter.ToInt32(bytes, body + 4);
                    bits = BitConverter.ToUInt16(bytes, body + 14);
                    if (format == 0xFFFE && size >= 26) format = BitConverter.ToUInt16(bytes, body + 24);
                }
                else if (id == "data")
                {
                    size = Math.Min(size, bytes.Length - body);
                    int width = bits / 8;
                    int count = size / width;
                    AudioClip clip = Create(name, count / channels, channels, rate, false);
                    for (int i = 0; i < count; i++)
                    {
                        int p = body + i * width;
                        float v;
                        if (format == 3 && bits == 32) v = BitConverter.ToSingle(bytes, p);
                        else if (bits == 8) v = (bytes[p] - 128) / 128f;
                        else if (bits == 16) v = BitConverter.ToInt16(bytes, p) / 32768f;
                        else if (bits == 24) v = ((bytes[p] << 8 | bytes[p + 1] << 16 | bytes[p + 2] << 24) >> 8) / 8388608f;
                        else v = BitConverter.ToInt32(bytes, p) / 2147483648f;
                        clip.data[i] = v;
                    }
                    return clip;
                }
                pos = body + size + (size & 1);
            }
            return null;
        }
    }

    public partial class AudioSource
    {
        AudioClip currentClip;
        float position;
        bool positionSet;
        bool playing;
        bool paused;
        float delay;
        List<OneShot> oneShots = new List<OneShot>();

        // a clip started by PlayOneShot and how far it has played
        class OneShot
        {
            public AudioClip clip;
            public float time;
        }

        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public AudioClip clip
        {
            get => currentClip;
            set
            {
                if (value == currentClip) return;
                if (playing) StopMain();
                currentClip = value;
                position = 0f;
            }
        }

        public bool isPlaying => (playing && !paused) || oneShots.Count > 0;

        public float time
        {
            get => position;
            set
            {
                position = currentClip == null ? 0f : Mathf.Clamp(value, 0f, currentClip.length);
                positionSet = true;
            }
        }

        public int timeSamples
        {
            get => currentClip == null ? 0 : Math.Min((int)(position * currentClip.frequency), Math.Max(currentClip.samples - 1, 0));
            set => time = currentClip == null ? 0f : (float)value / currentClip.frequency;
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            if (currentClip == null) return;
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (playing && !paused && !positionSet) position = 0f;
            positionSet = false;
            paused = false;
            playing = true;
            this.delay = delay;
            if (delay <= 0f) StandIn.Print("audio: play " + currentClip.name);
            MediaClock.Add(this);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>
        /// The volumeScale argument is ignored here and only the clip name is printed, while Unity
        /// scales that one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
                return;
            }
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            oneShots.Add(new OneShot { clip = clip });
            StandIn.Print("audio: play " + clip.name);
            MediaClock.Add(this);
        }

        public void Pause()
        {
            if (!playing || paused) return;
            paused = true;
            StandIn.Print("audio: pause " + currentClip.name);
        }

        public void UnPause()
        {
            if (!playing || !paused) return;
            paused = false;
            if (delay <= 0f) StandIn.Print("audio: play " + currentClip.name);
        }

        public void Stop()
        {
            if (playing) StopMain();
            foreach (OneShot shot in oneShots)
            {
                StandIn.Print("audio: stop " + shot.clip.name);
            }
            oneShots.Clear();
            position = 0f;
            positionSet = false;
        }

        void StopMain()
        {
            playing = false;
            paused = false;
            delay = 0f;
            position = 0f;
            StandIn.Print("audio: stop " + currentClip.name);
        }

        // A copy made by Instantiate does not carry the original's playback.
        void Awake()
        {
            playing = paused = positionSet = false;
            position = delay = 0f;
            oneShots.Clear();
        }

        void OnEnable()
        {
            if (playOnAwake && currentClip != null) Play();
        }

        void OnDisable()
        {
            if (playing || oneShots.Count > 0) Stop();
        }

        // One frame of playback; false once there is nothing left to advance.
        internal bool Advance(float dt)
        {
            if (this == null)
            {
                if (playing) StandIn.Print("audio: stop " + currentClip.name);
                foreach (OneShot shot in oneShots) StandIn.Print("audio: stop " + shot.clip.name);
                playing = false;
                oneShots.Clear();
                return false;
            }
            float step = dt * Mathf.Abs(pitch);
            foreach (OneShot shot in oneShots.ToArray())
            {
                shot.time += step;
                if (shot.time >= shot.clip.length)
                {
                    oneShots.Remove(shot);
                    StandIn.Print("audio: stop " + shot.clip.name);
                }
            }
            if (playing && !paused)
            {
                if (delay > 0f)
                {
                    delay -= dt;
                    if (delay <= 0f) StandIn.Print("audio: play " + currentClip.name);
                }
                else
                {
                    position += step;
                    if (position >= currentClip.length)
                    {
                        if (loop && currentClip.length > 0f) position %= currentClip.length;
                        else StopMain();
                    }
                }
            }
            return playing || oneShots.Count > 0;
        }
    }

    public partial class Animator
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string stateName = "";
        int stateLayer;
        float stateTime;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        /// <summary>
        /// A trigger here stays true until ResetTrigger or Rebind clears it, because no transitions
        /// run. In Unity, a transition that fires on the trigger consumes it. Any parameter name is
        /// accepted and stored, while Unity warns when the controller has no such parameter.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        /// <summary>
        /// Any state name is taken, and a controller is not needed, since no states exist here to
        /// check against. Unity warns when the state cannot be found, or when no controller is
        /// assigned.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (this.stateName != stateName || !float.IsNegativeInfinity(normalizedTime))
            {
                stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * AnimatorStateInfo.DefaultLength;
            }
            this.stateName = stateName;
            stateLayer = layer < 0 ? 0 : layer;
            MediaClock.Add(this);
        }

        public void Rebind()
        {
            parameters.Clear();
            stateName = "";
            stateTime = 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(layerIndex == stateLayer ? stateName : "", stateTime, speed);
        }

        // A new animator (also a copy made by Instantiate) starts from its defaults, and so does one disabled and enabled
        // again, as Unity does unless told to keep its state.
        void Awake()
        {
            Rebind();
        }

        void OnEnable()
        {
            MediaClock.Add(this);
        }

        void OnDisable()
        {
            Rebind();
        }

        internal void Advance(float dt)
        {
            stateTime += dt * speed;
        }
    }

    // A state without a motion lasts one second; the stand-in plays no clips, so every state is such a state.
    public struct AnimatorStateInfo
    {
        internal const float DefaultLength = 1f;
        readonly string name;
        readonly float time;
        readonly float stateSpeed;

        internal AnimatorStateInfo(string name, float time, float speed)
        {
            this.name = name;
            this.time = time;
            stateSpeed = speed;
        }

        public float normalizedTime => time / DefaultLength;
        public float length => DefaultLength;
        public float speed => stateSpeed;

        public bool IsName(string name)
        {
            return !string.IsNullOrEmpty(this.name) && (this.name == name || name.EndsWith("." + this.name));
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public partial class Texture
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    public partial class Texture2D
    {
        Color32[] pixels;
        int w;
        int h;

        public override int width { get => w; set { } }
        public override int height { get => h; set { } }
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored and only the full-size pixel array is kept, whereas Unity allocates
        /// mipmap levels when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = width;
            h = height;
            format = textureFormat;
            pixels = new Color32[width * height];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain)
        {
        }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Clamp)
            {
                x = Mathf.Clamp(x, 0, w - 1);
                y = Mathf.Clamp(y, 0, h - 1);
            }
            else
            {
                x = ((x % w) + w) % w;
                y = ((y % h) + h) % h;
            }
            return y * w + x;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) return;
            pixels[y * w + x] = color;
        }

        public Color[] GetPixels()
        {
            return GetPixels(0, 0, w, h);
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    result[j * blockWidth + i] = pixels[(y + j) * w + x + i];
                }
            }
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            SetPixels(0, 0, w, h, colors);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    pixels[(y + j) * w + x + i] = colors[j * blockWidth + i];
                }
            }
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length < pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
            {
                Array.Copy(colors, j * blockWidth, pixels, (y + j) * w + x, blockWidth);
            }
        }

        /// <summary>
        /// All three Apply overloads have empty bodies here. Unity copies the changed CPU pixels to
        /// the GPU texture, and with makeNoLongerReadable it frees the CPU copy.
        /// </summary>
        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }

        internal void SetImage(int width, int height, Color32[] data)
        {
            w = width;
            h = height;
            pixels = data;
        }
    }

    // PNG in and out: 8-bit greyscale, grey+alpha, RGB, RGBA or palette, not interlaced; rows are stored bottom-up as in Unity.
    public static class ImageConversion
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            return LoadImage(tex, data, false);
        }

        /// <summary>
        /// markNonReadable is ignored, so pixels stay readable, while Unity frees the CPU copy when
        /// it is true. Only PNG is decoded here (8-bit, not interlaced), whereas Unity's LoadImage
        /// also takes JPG.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            if (!DecodePng(data, out int width, out int height, out Color32[] pixels)) return false;
            tex.SetImage(width, height, pixels);
            return true;
        }

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int width = tex.width, height = tex.height;
            Color32[] pixels = tex.GetPixels32();
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + width * 4];
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = pixels[y * width + x];
                        row[1 + x * 4] = c.r;
                        row[2 + x * 4] = c.g;
                        row[3 + x * 4] = c.b;
                        row[4 + x * 4] = c.a;
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static bool DecodePng(byte[] data, out int width, out int height, out Color32[] pixels)
        {
            width = height = 0;
            pixels = null;
            if (data == null || data.Length < 8) return false;
            for (int i = 0; i < 8; i++) if (data[i] != Signature[i]) return false;
            int depth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, paletteAlpha = null;
            MemoryStream idat = new MemoryStream();
            int pos = 8;
            while (pos + 8 <= data.Length)
            {
                int length = (int)ReadBigEndian(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                if (type == "IHDR")
                {
                    width = (int)ReadBigEndian(data, body);
                    height = (int)ReadBigEndian(data, body + 4);
                    depth = data[body + 8];
                    colorType = data[body + 9];
                    interlace = data[body + 12];
                }
                else if (type == "PLTE") palette = data.AsSpan(body, length).ToArray();
                else if (type == "tRNS") paletteAlpha = data.AsSpan(body, length).ToArray();
                else if (type == "IDAT") idat.Write(data, body, length);
                else if (type == "IEND") break;
                pos = body + length + 4;
            }
            int channels = colorType switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
            if (width <= 0 || height <= 0 || depth != 8 || channels == 0 || interlace != 0) return false;
            idat.Position = 0;
            MemoryStream inflated = new MemoryStream();
            using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(inflated);
            byte[] raw = inflated.ToArray();
            int stride = width * channels;
            if (raw.Length < (stride + 1) * height) return false;
            byte[] previous = new byte[stride];
            byte[] current = new byte[stride];
            pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                int start = y * (stride + 1);
                byte filter = raw[start];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? current[i - channels] : 0;
                    int b = previous[i];
                    int c = i >= channels ? previous[i - channels] : 0;
                    int v = raw[start + 1 + i];
                    switch (filter)
                    {
                        case 1: v += a; break;
                        case 2: v += b; break;
                        case 3: v += (a + b) / 2; break;
                        case 4: v += Paeth(a, b, c); break;
                    }
                    current[i] = (byte)v;
                }
                int row = height - 1 - y;
                for (int x = 0; x < width; x++)
                {
                    int p = x * channels;
                    Color32 color;
                    switch (colorType)
                    {
                        case 0: color = new Color32(current[p], current[p], current[p], 255); break;
                        case 2: color = new Color32(current[p], current[p + 1], current[p + 2], 255); break;
                        case 3:
                            int k = current[p];
                            byte alpha = paletteAlpha != null && k < paletteAlpha.Length ? paletteAlpha[k] : (byte)255;
                            color = palette != null && k * 3 + 2 < palette.Length ? new Color32(palette[k * 3], palette[k * 3 + 1], palette[k * 3 + 2], alpha) : new Color32(0, 0, 0, alpha);
                            break;
                        case 4: color = new Color32(current[p], current[p], current[p], current[p + 1]); break;
                        default: color = new Color32(current[p], current[p + 1], current[p + 2], current[p + 3]); break;
                    }
                    pixels[row * width + x] = color;
                }
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
            return true;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            if (pa <= pb && pa <= pc) return a;
            return pb <= pc ? b : c;
        }

        static uint ReadBigEndian(byte[] data, int pos)
        {
            return (uint)(data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3]);
        }

        static void WriteBigEndian(byte[] data, int pos, uint value)
        {
            data[pos] = (byte)(value >> 24);
            data[pos + 1] = (byte)(value >> 16);
            data[pos + 2] = (byte)(value >> 8);
            data[pos + 3] = (byte)value;
        }

        static void WriteChunk(Stream stream, string type, byte[] body)
        {
            byte[] head = new byte[8];
            WriteBigEndian(head, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            stream.Write(head, 0, 8);
            stream.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
            byte[] tail = new byte[4];
            WriteBigEndian(tail, 0, crc);
            stream.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte[] data, int start, int count)
        {
            if (crcTable == null)
            {
                crcTable = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    crcTable[n] = c;
                }
            }
            for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }

    public partial class RenderTexture
    {
        bool created;

        public int depth { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        /// <summary>
        /// Create only sets a flag and always returns true, with nothing allocated. In Unity it
        /// creates the texture on the GPU.
        /// </summary>
        public bool Create()
        {
            created = true;
            return true;
        }

        public bool IsCreated()
        {
            return created;
        }

        public void Release()
        {
            created = false;
        }
    }

    public partial class Sprite
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public Bounds bounds
        {
            get
            {
                Vector2 size = new Vector2(rect.width, rect.height) / pixelsPerUnit;
                Vector2 center = (new Vector2(rect.width, rect.height) * 0.5f - pivot) / pixelsPerUnit;
                return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0f));
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.pixelsPerUnit = pixelsPerUnit;
            return sprite;
        }

        /// <summary>
        /// extrude and meshType are ignored and no sprite mesh is built, while Unity uses them to
        /// generate the sprite's geometry.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType)
        {
            return Create(texture, rect, pivot, pixelsPerUnit);
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

        /// <summary>
        /// Any name yields a shader here, made on first request and then returned again for that
        /// name. Unity's Shader.Find returns null when no shader with that name is found.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!known.TryGetValue(name, out Shader shader))
            {
                shader = new Shader();
                shader.name = name;
                known[name] = shader;
            }
            return shader;
        }
    }

    public partial class Material
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color v) ? v : (name == "_Color" ? Color.white : new Color(0f, 0f, 0f, 0f)); }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture v) ? v : null; }
    }

    public partial class Mesh
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
    }

    public partial class TextAsset
    {
        byte[] content = new byte[0];

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            content = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal static TextAsset FromBytes(string name, byte[] bytes)
        {
            TextAsset asset = new TextAsset();
            asset.name = name;
            asset.content = bytes;
            return asset;
        }

        public byte[] bytes => (byte[])content.Clone();

        public string text
        {
            get
            {
                int skip = content.Length >= 3 && content[0] == 0xEF && content[1] == 0xBB && content[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(content, skip, content.Length - skip);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public partial class Renderer
    {
        Material[] shared = new Material[0];
        int copiesOwner;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        /// <summary>
        /// Here a renderer's bounds are a zero-size box at the transform's position. Unity's
        /// renderer bounds enclose the drawn geometry in world space.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial
        {
            get => shared.Length > 0 ? shared[0] : null;
            set => sharedMaterials = new[] { value };
        }

        public Material[] sharedMaterials
        {
            get => (Material[])shared.Clone();
            set
            {
                shared = (Material[])value.Clone();
                copiesOwner = 0;
            }
        }

        // As in Unity, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            get => shared.Length > 0 ? materials[0] : null;
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                if (copiesOwner != GetInstanceID())
                {
                    Material[] copies = new Material[shared.Length];
                    for (int i = 0; i < shared.Length; i++)
                    {
                        if (shared[i] == null) continue;
                        copies[i] = new Material(shared[i]);
                        copies[i].name = shared[i].name + " (Instance)";
                    }
                    shared = copies;
                    copiesOwner = GetInstanceID();
                }
                return (Material[])shared.Clone();
            }
            set => sharedMaterials = value;
        }
    }

    public partial class SpriteRenderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        // The size of a sliced or tiled sprite: the sprite's own size until one is set.
        public Vector2 size
        {
            get => drawSize ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero);
            set => drawSize = value;
        }

        Vector2? drawSize;

        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds local = sprite.bounds;
                Vector3 scale = transform.lossyScale;
                Vector3 size = new Vector3(local.size.x * Mathf.Abs(scale.x), local.size.y * Mathf.Abs(scale.y), 0f);
                Vector3 offset = new Vector3(local.center.x * scale.x * (flipX ? -1f : 1f), local.center.y * scale.y * (flipY ? -1f : 1f), 0f);
                return new Bounds(transform.position + offset, size);
            }
        }
    }

    public partial class LineRenderer
    {
        Vector3[] points = new Vector3[0];

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }

        public int positionCount
        {
            get => points.Length;
            set
            {
                Vector3[] resized = new Vector3[Math.Max(value, 0)];
                Array.Copy(points, resized, Math.Min(points.Length, resized.Length));
                points = resized;
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            points[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return points[index];
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        }

        public int GetPositions(Vector3[] positions)
        {
            int count = Math.Min(positions.Length, points.Length);
            Array.Copy(points, positions, count);
            return count;
        }

        // Ramer-Douglas-Peucker: drops the points that lie within tolerance of the line through their neighbours.
        public void Simplify(float tolerance)
        {
            if (points.Length < 3) return;
            bool[] keep = new bool[points.Length];
            keep[0] = keep[points.Length - 1] = true;
            Stack<(int, int)> spans = new Stack<(int, int)>();
            spans.Push((0, points.Length - 1));
            while (spans.Count > 0)
            {
                (int first, int last) = spans.Pop();
                float farthest = 0f;
                int index = -1;
                for (int i = first + 1; i < last; i++)
                {
                    float d = DistanceToSegment(points[i], points[first], points[last]);
                    if (d > farthest)
                    {
                        farthest = d;
                        index = i;
                    }
                }
                if (index >= 0 && farthest > tolerance)
                {
                    keep[index] = true;
                    spans.Push((first, index));
                    spans.Push((index, last));
                }
            }
            List<Vector3> kept = new List<Vector3>();
            for (int i = 0; i < points.Length; i++) if (keep[i]) kept.Add(points[i]);
            points = kept.ToArray();
        }

        static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float lengthSquared = Vector3.Dot(ab, ab);
            float t = lengthSquared > 0f ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / lengthSquared) : 0f;
            return Vector3.Distance(p, a + ab * t);
        }
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public partial class VideoClip
    {
        public double length { get; private set; }
        public double frameRate { get; private set; } = 30.0;
        public ulong frameCount => (ulong)Math.Round(length * frameRate);

        public VideoClip()
        {
        }

        // Stand-in: a scene makes a placeholder clip of a given length.
        public VideoClip(string name, double length, double frameRate)
        {
            this.name = name;
            this.length = length;
            this.frameRate = frameRate;
        }
    }

    public partial class VideoPlayer
    {
        public delegate void EventHandler(VideoPlayer source);

        VideoClip currentClip;
        double position;
        bool prepared;
        bool preparing;
        bool playing;
        bool paused;
        bool playWhenPrepared;
        readonly Dictionary<ushort, float> directVolumes = new Dictionary<ushort, float>();
        readonly Dictionary<ushort, AudioSource> targetSources = new Dictionary<ushort, AudioSource>();
        readonly Dictionary<ushort, bool> tracksEnabled = new Dictionary<ushort, bool>();

        public event EventHandler loopPointReached;
        public event EventHandler prepareCompleted;
        public event EventHandler started;

        public VideoSource source { get; set; } = VideoSource.VideoClip;
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public RenderTexture targetTexture { get; set; }
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.RenderTexture;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;

        public VideoClip clip
        {
            get => currentClip;
            set
            {
                if (value == currentClip) return;
                if (playing) Stop();
                currentClip = value;
                prepared = preparing = playWhenPrepared = false;
                position = 0;
            }
        }

        public bool isPlaying => playing && !paused;
        public bool isPaused => paused;
        public bool isPrepared => prepared;
        public double length => currentClip == null ? 0 : currentClip.length;
        public float frameRate => currentClip == null ? 0f : (float)currentClip.frameRate;
        public ulong frameCount => currentClip == null ? 0UL : currentClip.frameCount;

        public double time
        {
            get => position;
            set => position = Math.Max(0, Math.Min(value, length));
        }

        public long frame
        {
            get => currentClip == null ? -1 : (long)(position * currentClip.frameRate);
            set => time = currentClip == null ? 0 : value / currentClip.frameRate;
        }

        public void Prepare()
        {
            if (currentClip == null || prepared) return;
            preparing = true;
            MediaClock.Add(this);
        }

        public void Play()
        {
            if (currentClip == null) return;
            if (!prepared)
            {
                playWhenPrepared = true;
                Prepare();
                return;
            }
            if (playing && !paused) return;
            bool resume = playing;
            playing = true;
            paused = false;
            MediaClock.Add(this);
            StandIn.Print("video: play " + currentClip.name);
            if (!resume) started?.Invoke(this);
        }

        public void Pause()
        {
            if (currentClip == null || paused) return;
            if (playing) StandIn.Print("video: pause " + currentClip.name);
            paused = true;
            playWhenPrepared = false;
            if (!prepared) Prepare();
        }

        public void Stop()
        {
            if (playing) StandIn.Print("video: stop " + currentClip.name);
            playing = paused = prepared = preparing = playWhenPrepared = false;
            position = 0;
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume) { directVolumes[trackIndex] = volume; }
        public float GetDirectAudioVolume(ushort trackIndex) { return directVolumes.TryGetValue(trackIndex, out float v) ? v : 1f; }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { targetSources[trackIndex] = source; }
        public AudioSource GetTargetAudioSource(ushort trackIndex) { return targetSources.TryGetValue(trackIndex, out AudioSource s) ? s : null; }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { tracksEnabled[trackIndex] = enabled; }
        public bool IsAudioTrackEnabled(ushort trackIndex) { return !tracksEnabled.TryGetValue(trackIndex, out bool e) || e; }

        void Awake()
        {
            playing = paused = prepared = preparing = playWhenPrepared = false;
            position = 0;
        }

        void OnEnable()
        {
            if (playOnAwake && currentClip != null) Play();
        }

        void OnDisable()
        {
            if (playing) Stop();
        }

        internal bool Advance(float dt)
        {
            if (this == null)
            {
                if (playing) StandIn.Print("video: stop " + currentClip.name);
                playing = false;
                return false;
            }
            if (preparing)
            {
                preparing = false;
                prepared = true;
                prepareCompleted?.Invoke(this);
                if (playWhenPrepared)
                {
                    playWhenPrepared = false;
                    Play();
                }
                return true;
            }
            if (!playing || paused) return false;
            position += dt * playbackSpeed;
            if (position >= length)
            {
                if (isLooping && length > 0)
                {
                    position %= length;
                    loopPointReached?.Invoke(this);
                }
                else
                {
                    position = length;
                    playing = false;
                    StandIn.Print("video: stop " + currentClip.name);
                    loopPointReached?.Invoke(this);
                }
            }
            return playing;
        }
    }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixer
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true is always returned, while Unity returns false when the mixer
        /// has no exposed parameter by that name.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }

    public partial class AudioMixerGroup
    {
        public AudioMixer audioMixer { get; set; }
    }
}
