using System.ServiceModel;

namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    /// <summary>
    /// What a second instance of the application can ask of the running one over the named pipe.
    /// </summary>
    [ServiceContract]
    public interface IRunningInstance
    {
        [OperationContract]
        void BringToFront();

        [OperationContract]
        void CloseApp();
    }
}
