/*
 * Saves a personal-best time through SaveUtility and then hides the rally countdown indicator.
 * StartPBSave runs this as a coroutine that waits one second before stopping.
 */
using System.Collections;
using UnityEngine;
using MSCLoader;

namespace RallyTimes
{
    public class WritePB : MonoBehaviour
    {
        /// <summary>
        /// Set this before StartPBSave or Save, because Save puts its value into SaveData.LastTime.
        /// </summary>
        public string pbTime;

        public void StartPBSave()
        {
            StartCoroutine(SavePB());
        }

        private IEnumerator SavePB()
        {
            ModConsole.Print("PB Saved!");
            Save();
            GameObject.Find("GUI/Indicators").transform.FindChild("RallyCountdown").gameObject.SetActive(false);
            yield return new WaitForSeconds(1);
            StopAllCoroutines();
        }

        public void Save()
        {
            var saveData = new SaveData()
            {
                LastTime = pbTime
            };
            SaveUtility.Save(saveData);
        }
    }
}
