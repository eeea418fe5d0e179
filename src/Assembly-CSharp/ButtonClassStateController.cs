using ReadWriteCsv;
using System.Runtime.CompilerServices;
using TMPro;
using UIEffectNamespace;
using UnityEngine;
using UnityEngine.Video;
