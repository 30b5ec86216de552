/*
 * Checks input handler stacking on map views and typed plugin lookup, using interface fakes with
 * no behaviour of their own. Fake is a RealProxy whose setters store values that getters return,
 * while other calls are only recorded by name, so every effect the tests see comes from the code
 * driving these properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using Xunit;

namespace TalsaTor.Tests
{
    public class InterfacesTests
    {
        /// <summary>
        /// Interface fake: properties keep what is set, other calls are counted by name.
        /// </summary>
        private class Fake : RealProxy, IRemotingTypeInfo
        {
            private readonly Type[] m_types;
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly List<string> Calls = new List<string>();

            private Fake(Type[] types) : base(types[0]) => m_types = types;

            /// <summary>
            /// The first type is the proxy's base. The extra types are accepted only through
            /// CanCastTo, which is how one object can be both IMapView and IHaveInput.
            /// </summary>
            public static T Create<T>(params Type[] more) => (T)new Fake(new[] { typeof(T) }.Concat(more).ToArray()).GetTransparentProxy();
            public static Fake Of(object proxy) => (Fake)RemotingServices.GetRealProxy(proxy);

            public string TypeName { get; set; }
            public bool CanCastTo(Type fromType, object o) => m_types.Any(fromType.IsAssignableFrom);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                // set_Cursor stores under Cursor and get_Cursor reads that key, so properties
                // round-trip, and an unset property reads as null.
                if (call.MethodName.StartsWith("set_")) Values[call.MethodName.Substring(4)] = call.Args[0];
                else if (call.MethodName.StartsWith("get_")) Values.TryGetValue(call.MethodName.Substring(4), out result);
                else Calls.Add(call.MethodName);
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // A null result for a value-type return becomes its default, for example false for
                // a bool method. void is excluded because it has no instance.
                if (result == null && type.IsValueType && type != typeof(void)) result = Activator.CreateInstance(type);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void DrawingToolHandlersStackOnTheViewAndPopBackToThePrevious()
        {
            var view = Fake.Create<IMapView>(typeof(IHaveInput));
            var navigate = Fake.Create<IInputHandler>();
            var draw = Fake.Create<IInputHandler>();
            // Only navigate gets a cursor, so the view's cursor after the pop shows it came from
            // the restored handler.
            Fake.Of(navigate).Values["Cursor"] = Cursors.Hand;

            Assert.True(view.PushInputHandler(navigate));
            Assert.True(view.PushInputHandler(draw));
            Assert.Same(draw, ((IHaveInput)view).InputHandler);
            // Pushing links the new handler to the one below through its Base property.
            Assert.Same(navigate, draw.Base);

            view.PopInputHandler();
            Assert.Same(navigate, ((IHaveInput)view).InputHandler);
            // Popping terminates the removed handler and makes no call on the one brought back.
            Assert.Contains("Terminate", Fake.Of(draw).Calls);
            Assert.Empty(Fake.Of(navigate).Calls);
            Assert.Same(Cursors.Hand, view.Cursor);

            // A view without input support is left alone.
            Assert.False(Fake.Create<IMapView>().PushInputHandler(draw));
        }

        [Fact]
        public void GetPluginFindsTheImporterWhenTheExporterSharesItsID()
        {
            // KML import and export share one ID, so the type decides.
            var export = Fake.Create<IExportPlugin>();
            var import = Fake.Create<IImportPlugin>();
            Fake.Of(export).Values["ID"] = PluginIDs.KML_EXPORT_ID;
            Fake.Of(import).Values["ID"] = PluginIDs.KML_IMPORT_ID;
            var plugins = new List<IPlugin> { export, import };

            Assert.Same(import, plugins.GetPlugin<IImportPlugin>(PluginIDs.KML_IMPORT_ID));
            // The typed lookup above skips the exporter with the same ID, while this untyped one
            // returns the first match in list order.
            Assert.Same(export, plugins.GetPlugin(PluginIDs.KML_IMPORT_ID));
            Assert.Null(plugins.GetPlugin<IImportPlugin>(PluginIDs.GPX_IMPORT_ID));
        }
    }
}
