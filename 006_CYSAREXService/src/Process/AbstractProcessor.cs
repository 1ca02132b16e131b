/*
 * Defines the processor base classes. Process forwards to the subclass's ProcessObject, and the
 * constructor captures the system context from the application context for subclasses to use. The
 * device branch adds a device set through a chaining setter. The two data-source branches accept
 * only IDataSource input and treat anything else as an immediate success without calling
 * ProcessDataSource, so their subclasses implement only ProcessDataSource and receive data that is
 * already cast.
 */
using System;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Data;

namespace CYSAREX.Service.Process
{
    public abstract class AbstractProcessor : IProcessor
    {
        protected CYSAREX.Foundation.ISystemContext systemService;
        public static int CODE_SUCCESS = 0;
        public static int CODE_FAILURE = -1;

        public AbstractProcessor(ApplicationContext application)
        {
            systemService = application.GetSystemContext();
        }

        protected abstract int ProcessObject(Object data);

        public int Process(Object data)
        {
            return this.ProcessObject(data);
        }
    }

    public abstract class AbstractDeviceProcessor : AbstractProcessor
    {
        protected IDeviceContext device = null;

        public AbstractDeviceProcessor(ApplicationContext application) : base(application) { }

        /// <summary>
        /// Returns this so the device can be set inline before Process; device stays null until
        /// this is called.
        /// </summary>
        public AbstractDeviceProcessor SetDevice(IDeviceContext device)
        {
            this.device = device;
            return this;
        }
    }

    public abstract class AbstractDataSourceProcessor : AbstractProcessor
    {
        public AbstractDataSourceProcessor(ApplicationContext application) : base(application) { }

        protected override int ProcessObject(Object data)
        {
            // Input that is not an IDataSource, including null, returns CODE_SUCCESS without doing
            // any work.
            if (data is IDataSource)
                return ProcessDataSource((IDataSource)data);
            else
                return CODE_SUCCESS;
        }

        protected abstract int ProcessDataSource(IDataSource dataSource);
    }

    public abstract class AbstractDeviceDataSourceProcessor : AbstractDeviceProcessor
    {
        public AbstractDeviceDataSourceProcessor(ApplicationContext application) : base(application) { }

        protected override int ProcessObject(Object data)
        {
            // Same dispatch as in the data-source branch, but this class also carries the device
            // set through SetDevice.
            if (data is IDataSource)
                return ProcessDataSource((IDataSource)data);
            else
                return CODE_SUCCESS;
        }

        protected abstract int ProcessDataSource(IDataSource dataSource);
    }
}
