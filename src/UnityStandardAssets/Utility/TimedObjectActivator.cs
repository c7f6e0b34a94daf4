/*
 * Runs timed actions listed in the Inspector when the object awakes. Activate, Deactivate and
 * ReloadLevel entries each start a coroutine that waits delay seconds before acting, while Destroy
 * entries hand the delay to Object.Destroy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour
    {
        /// <summary>
        /// Serialized wrapper around the Entry array that Awake walks in order.
        /// </summary>
        public Entries entries = new Entries();

        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call
        }

        [System.Serializable]
        public class Entries
        {
            public Entry[] entries;
        }

        [System.Serializable]
        public class Entry
        {
            public GameObject target;
            public Action action;
            public float delay;
        }

        private void Awake()
        {
            
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case Action.Destroy:
                        // Object.Destroy schedules the removal itself, so unlike the coroutine
                        // cases it still happens if this object is deactivated before the delay
                        // ends.
                        Object.Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        // coroutines to handle each of the actions, with a delay beforehand

        private IEnumerator Activate(Entry entry)
        {
            // WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the action back
            // until time resumes.
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }


        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            // Reloads the first loaded scene by name, which may differ from the scene holding this
            // object when several scenes are loaded.
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }
}
