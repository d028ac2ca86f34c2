<%@ Application Inherits="EVROTRA.JALLEBEX.PRM.MainApp.MvcApplication" Language="C#" %>
