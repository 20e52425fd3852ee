/*
 * Implements IDesignerSerializationService by passing work to the ComponentSerializationService
 * fetched from the service provider on each call. Serialize writes only Control instances into a
 * new store and returns that store; Deserialize takes such a store back and returns the objects it
 * recreates. If the service is unavailable, Serialize returns null and Deserialize returns an
 * empty array, which it also returns for input that is not a SerializationStore.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace LORREVEX.Framework.Designer
{
    /// <summary>
    ///     Serves as a proxy to ComponentSerializationService that provides additional logic 
    ///     related to serialization and deserialization of UI controls.
    /// </summary>
    internal class DesignerSerializationServiceImpl: IDesignerSerializationService
    {
        private readonly IServiceProvider		serviceProvider;
        public DesignerSerializationServiceImpl(IServiceProvider serviceProvider)
        {
            this.serviceProvider	= serviceProvider;
        }
    #region IDesignerSerializationService Members
        public ICollection Deserialize(object serializationData)
        {
            SerializationStore store = serializationData as SerializationStore;
            if (store != null)
            {
                ComponentSerializationService serializationService = 
                    serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
                if (serializationService != null)
                {
                    ICollection results = serializationService.Deserialize(store);
                    return results;
                }
            }
            return new object[0];
        }
        public object Serialize(ICollection objects)
        {
            ComponentSerializationService serializationService = 
                serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
            SerializationStore resultingSerializationStore = null;
            if (serializationService != null)
            {
                // Leaving the using block disposes, and so closes, the store before it is
                // returned; the caller gets a closed store to which nothing more can be added.
                using(SerializationStore serializationStore = serializationService.CreateStore())
                {
                    foreach(object o in objects)
                    {
                        // Objects that are not Controls are skipped without notice; if none
                        // qualify, the result is an empty store rather than null.
                        if(o is Control) serializationService.Serialize(serializationStore, o);
                    }
                    resultingSerializationStore = serializationStore;
                }
            }
            return resultingSerializationStore;
        }
    #endregion
    }
}
