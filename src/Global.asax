<%@ Application Inherits="Norvator.MvcApplication" Language="C#" %>
