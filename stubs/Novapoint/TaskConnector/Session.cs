// Stand-in for the Quadri task connector's edit session (Novapoint.Service.TaskConnector.Session), written from its
// callers in 014: a session is opened on one task and is valid until it ends or the connection closes.
namespace Novapoint.Service.TaskConnector
{
    public class Session
    {
        private QuadriModel _model;
        private bool _ended;

        internal Task Task { get; private set; }

        public void StartSession(Task task)
        {
            if (task == null)
                throw new Exception("No task given for the session.");
            if (Task != null)
                throw new Exception("The session is already started.");
            task.Model.CheckConnected();
            _model = task.Model;
            Task = task;
        }

        public bool IsValidSession() => Task != null && !_ended && _model.IsConnected;

        public void EndSession()
        {
            if (!IsValidSession())
                throw new Exception("The session is not valid.");
            _ended = true;
        }
    }
}
