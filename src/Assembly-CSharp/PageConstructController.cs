using UnityEngine;
using UnityEngine.SceneManagement;
