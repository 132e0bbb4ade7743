/*
 * Checks both factories. Ids match in any case, and each Find builds a new instance. An unknown id
 * gives null, and registering an id again in any case throws ArgumentException.
 */
using System;
using Xunit;

namespace VellaTia.Common.Tests
{
    public class FactoryTests
    {
        public interface IDevice { }

        public class Printer : IDevice { }

        [Fact]
        public void FactoryFindsIgnoringCaseAndCreatesEachTime()
        {
            var factory = new Factory();
            factory.Register<Printer>("Printer");

            var first = factory.Find<IDevice>("PRINTER");

            Assert.IsType<Printer>(first);
            // NotSame proves that Find creates an object on each call rather than handing back a
            // cached one.
            Assert.NotSame(first, factory.Find<IDevice>("printer"));
        }

        [Fact]
        public void FactoryUnknownIdOrOtherInterfaceGivesNullAndDuplicateThrows()
        {
            var factory = new Factory();
            factory.Register<Printer>("Printer");

            Assert.Null(factory.Find<IDevice>("Scanner"));
            // The non-generic Find gives null when the registered type does not implement the
            // requested interface, here a Printer requested as IDisposable.
            Assert.Null(factory.Find<IDisposable>("Printer"));
            Assert.Throws<ArgumentException>(() => factory.Register<Printer>("PRINTER"));
        }

        [Fact]
        public void GenericFactoryFindsIgnoringCaseAndCreatesEachTime()
        {
            var factory = new Factory<IDevice>();
            factory.Register<Printer>("Printer");

            var first = factory.Find("PRINTER");

            Assert.IsType<Printer>(first);
            Assert.NotSame(first, factory.Find("printer"));
        }

        [Fact]
        public void GenericFactoryUnknownIdGivesNullAndDuplicateThrows()
        {
            var factory = new Factory<IDevice>();
            factory.Register<Printer>("Printer");

            Assert.Null(factory.Find("Scanner"));
            Assert.Throws<ArgumentException>(() => factory.Register<Printer>("printer"));
        }
    }
}
