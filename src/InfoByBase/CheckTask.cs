using Trap;

namespace InfoByBase
{
    /// <summary>
    /// Marks done the player's open tasks that a catch fulfils.
    /// </summary>
    public class CheckTask
    {
        private readonly SaveTask _saveTask = new SaveTask();

        public void CheckTasks(int idFish, float mass)
        {
            _saveTask.Load();
            for (var i = 0; i < _saveTask.Tasks.Length; i++)
            {
                if (_saveTask.Tasks[i].IdFish == idFish && mass >= _saveTask.Tasks[i].Mass)
                {
                    _saveTask.Tasks[i].IsDone = true;
                }
            }
            _saveTask.Save();
        }
    }
}
