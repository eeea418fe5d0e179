using ReadWriteCsv;
using System.Runtime.CompilerServices;
using UIEffectNamespace;
using UnityEngine;
using UnityEngine.UI;
