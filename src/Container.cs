/*
 * Lazily builds a single Autofac container on first access to Instance and hands back that same
 * container afterwards; its only registration maps IAboutView to AboutView, which AboutViewModel
 * resolves.
 */
using Autofac;
using Ovik.Views;

namespace Ovik
{
    public class Container
    {
        private static IContainer _instance;

        public static IContainer Instance
        {
            get
            {
                if (_instance == null) BuildContainer();

                return _instance;
            }
        }

        /// <summary>
        /// Provides an IoC container for service resolution.
        /// </summary>
        private static void BuildContainer()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<AboutView>().As<IAboutView>();

            _instance = builder.Build();
        }
    }

}
