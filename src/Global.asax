<%@ Application Inherits="TelerikMvcPrototype.MvcApplication" Language="C#" %>
