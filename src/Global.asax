<%@ Application Codebehind="Global.asax.cs" Inherits="DorleVia.MvcApplication" Language="C#" %>
