// The smallest case of a two-way WCF callback over net.tcp under Mono (README, live monitor): not part of the build.
// mcs -r:System.ServiceModel TwoWayCallback.cs && mono TwoWayCallback.exe
// Mono prints "one-way callback ran" and "two-way callback ran" (the client's callback object answers), then the
// service's dispatcher takes that answer as a request ("DispatchOperation '*' for contract 'IService' requires
// Invoker") and "two-way callback did not return in 10 s". asm300liveIP's ClNetworkErrorNty is such a call: its wait
// takes the next request as its answer and ends the program ("ClNetworkErrorNtyResponse expected").
using System;
using System.ServiceModel;

[ServiceContract(CallbackContract = typeof(ICallback))]
public interface IService
{
    [OperationContract] void Initialize();
}

public interface ICallback
{
    [OperationContract(IsOneWay = true)] void OneWay();
    [OperationContract] void TwoWay();
}

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
public class Service : IService
{
    public static ICallback Callback;
    public void Initialize() { Callback = OperationContext.Current.GetCallbackChannel<ICallback>(); }
}

[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
public class Callback : ICallback
{
    public void OneWay() { Console.WriteLine("one-way callback ran"); }
    public void TwoWay() { Console.WriteLine("two-way callback ran"); }
}

public static class TwoWayCallback
{
    public static void Main()
    {
        string url = "net.tcp://127.0.0.1:50199/case";
        var host = new ServiceHost(new Service());
        host.AddServiceEndpoint(typeof(IService), new NetTcpBinding(), url);
        host.Open();
        new DuplexChannelFactory<IService>(new InstanceContext(new Callback()), new NetTcpBinding(), new EndpointAddress(url)).CreateChannel().Initialize();
        Service.Callback.OneWay();
        System.Threading.Thread.Sleep(500);
        var call = System.Threading.Tasks.Task.Run(() => Service.Callback.TwoWay());
        Console.WriteLine(call.Wait(10000) ? "two-way callback returned" : "two-way callback did not return in 10 s");
        Environment.Exit(0);
    }
}
