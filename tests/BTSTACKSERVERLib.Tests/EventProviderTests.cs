/*
 * Checks the event provider types that the ComEventInterface attribute names for each _Event
 * interface, building them on a fake connection point container. Adding a handler should ask the
 * container for the source interface's connection point and advise a sink there. Calls on that
 * sink should reach the handlers, with their out values returned through the sink's ref
 * parameters. Removing handlers or disposing the provider should unadvise every cookie that was
 * handed out.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace BTSTACKSERVERLib.Tests
{
    // The event providers as the runtime reaches them: through the ComEventInterface attribute of
    // each _Event interface, on a managed fake of the server's connection points.
    public class EventProviderTests
    {
        /// <summary>
        /// Takes the provider type from the interface's single ComEventInterface attribute and
        /// calls its constructor, which need not be public, with the container as its only
        /// argument.
        /// </summary>
        static object CreateProvider(Type eventInterface, FakeConnectionPointContainer container)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)eventInterface.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false).Single();
            return Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { container }, null);
        }

        // A handler of any delegate type that does nothing.
        static Delegate NoOp(Type delegateType)
        {
            // Copies the delegate's Invoke signature, so NoOp fits any handler type, including
            // those with out parameters.
            ParameterExpression[] parameters = delegateType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            return Expression.Lambda(delegateType, Expression.Empty(), parameters).Compile();
        }

        [Fact]
        public void AddingAHeadsetHandlerAdvisesASinkOnTheEventInterface()
        {
            FakeConnectionPointContainer container = new FakeConnectionPointContainer();
            _IBtwHeadsetIfEvents_Event provider = (_IBtwHeadsetIfEvents_Event)CreateProvider(typeof(_IBtwHeadsetIfEvents_Event), container);

            provider.add_Call(number => { });

            // The first handler makes exactly one connection point request, and its id is the GUID
            // literal; the next assert ties that literal to the sink interface's own GUID.
            Assert.Equal(new[] { new Guid("B859B348-5D09-4138-9E0F-EAA14EA9AA3F") }, container.Requested);
            Assert.Equal(typeof(_IBtwHeadsetIfEvents).GUID, container.Requested[0]);
            Assert.IsAssignableFrom<_IBtwHeadsetIfEvents>(container.Point.Advised.Values.Single());
        }

        [Fact]
        public void ASinkCallReachesItsHandlerAndReturnsTheOutValues()
        {
            FakeConnectionPointContainer container = new FakeConnectionPointContainer();
            _IBtwHeadsetIfEvents_Event provider = (_IBtwHeadsetIfEvents_Event)CreateProvider(typeof(_IBtwHeadsetIfEvents_Event), container);
            string dialed = null;
            provider.add_Call(number => dialed = number);
            // Traced: the sink passes pb 4 and the handler's out count 40 comes back in the ref
            // count; the out number likewise replaces "old".
            provider.add_GetPhoneBookCount((int pb, out int count) => count = pb * 10);
            provider.add_GetSubscriberNumber((out string number) => number = "sip:alice@evritra.example");
            // Each handler may have been advised on its own sink, so every method is called on
            // every sink. The asserts then also require that a sink without a matching handler
            // leaves count and subscriber unchanged.
            _IBtwHeadsetIfEvents[] sinks = container.Point.Advised.Values.Cast<_IBtwHeadsetIfEvents>().ToArray();

            int count = -1;
            string subscriber = "old";
            foreach (_IBtwHeadsetIfEvents sink in sinks)
            {
                sink.Call("5550101");
                sink.GetPhoneBookCount(4, ref count);
                sink.GetSubscriberNumber(ref subscriber);
            }

            Assert.Equal("5550101", dialed);
            Assert.Equal(40, count);
            Assert.Equal("sip:alice@evritra.example", subscriber);
        }

        [Fact]
        public void RemovingHandlersUnadvisesTheirSinks()
        {
            FakeConnectionPointContainer container = new FakeConnectionPointContainer();
            _IBtwHeadsetIfEvents_Event provider = (_IBtwHeadsetIfEvents_Event)CreateProvider(typeof(_IBtwHeadsetIfEvents_Event), container);
            _IBtwHeadsetIfEvents_AcceptPhoneEventHandler accept = () => { };
            _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler hangUp = () => { };
            provider.add_AcceptPhone(accept);
            provider.add_DisconnectAllCalls(hangUp);
            // Cookies are taken in insertion order, so cookies[0] is expected to belong to the
            // AcceptPhone sink.
            int[] cookies = container.Point.Advised.Keys.ToArray();

            provider.remove_AcceptPhone(accept);
            Assert.Equal(new[] { cookies[0] }, container.Point.Unadvised);

            // The last removal releases the connection point; a managed fake is no COM object, so
            // the release itself reports that.
            Exception release = Record.Exception(() => provider.remove_DisconnectAllCalls(hangUp));
            // Both cookies are unadvised in the order they were handed out, even though the last
            // removal then throws.
            Assert.Equal(cookies, container.Point.Unadvised);
            Assert.IsType<ArgumentException>(release);
        }

        [Theory]
        [InlineData(typeof(_IBtwHeadsetIfEvents_Event))]
        [InlineData(typeof(_IBTBUSApiEvents_Event))]
        [InlineData(typeof(_IBTHCRPApiEvents_Event))]
        [InlineData(typeof(_IBTMAPApiEvents_Event))]
        public void DisposeUnadvisesEverySink(Type eventInterface)
        {
            FakeConnectionPointContainer container = new FakeConnectionPointContainer();
            object provider = CreateProvider(eventInterface, container);
            // Each add_ method takes one parameter, the handler delegate, whose type NoOp uses to
            // build a matching handler.
            foreach (MethodInfo add in eventInterface.GetMethods().Where(m => m.Name.StartsWith("add_")))
                add.Invoke(provider, new object[] { NoOp(add.GetParameters()[0].ParameterType) });
            Type sourceInterface = ((ComEventInterfaceAttribute)eventInterface.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false).Single()).SourceInterface;

            ((IDisposable)provider).Dispose();

            // However many handlers were added, the provider asks for the connection point only
            // once, by the source interface's GUID.
            Assert.Equal(sourceInterface.GUID, container.Requested.Single());
            Assert.NotEmpty(container.Point.Advised);
            // Ordering both sides makes the check a set comparison: Dispose must unadvise each
            // advised cookie once, whatever its order.
            Assert.Equal(container.Point.Advised.Keys.OrderBy(c => c), container.Point.Unadvised.OrderBy(c => c));
        }
    }
}
