using ReadWriteCsv;
using TMPro;
using UIEffectNamespace;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
