using UnityEngine;

namespace Trap
{
    /// <summary>
    /// The player's tasks, stored as JSON under the "savetask" key. Nothing issues a task yet, so
    /// the first save writes an empty list.
    /// </summary>
    public class SaveTask : SaveData
    {
        public FishTask[] Tasks = new FishTask[0];

        private SaveTasks _saveTasks = new SaveTasks();

        private class SaveTasks
        {
            public FishTask[] Tasks = new FishTask[0];
        }

        public override void Load()
        {
            _saveTasks = JsonUtility.FromJson<SaveTasks>(PlayerPrefs.GetString("savetask"));
            Tasks = _saveTasks.Tasks;
        }

        public override void Save()
        {
            _saveTasks.Tasks = Tasks;
            PlayerPrefs.SetString("savetask", JsonUtility.ToJson(_saveTasks));
        }

        public override void FirstSave()
        {
            _saveTasks.Tasks = new FishTask[0];
            PlayerPrefs.SetString("savetask", JsonUtility.ToJson(_saveTasks));
        }
    }

    /// <summary>
    /// A task: catch the fish IdFish of at least Mass; IsDone once caught.
    /// </summary>
    [System.Serializable]
    public struct FishTask
    {
        [SerializeField] private int _idFish;
        [SerializeField] private float _mass;
        [SerializeField] private bool _isDone;

        public int IdFish => _idFish;
        public float Mass => _mass;

        public bool IsDone
        {
            get => _isDone;
            set => _isDone = value;
        }
    }
}
