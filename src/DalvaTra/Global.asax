<%@ Application Inherits="DalvaTra.Global" Language="C#" %>
