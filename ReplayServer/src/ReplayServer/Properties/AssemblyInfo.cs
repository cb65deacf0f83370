// log4net reads its configuration from the executable's config file
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
