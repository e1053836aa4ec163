using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="InformationConnectionsEngine.data")]
[System.Xml.Serialization.XmlRootAttribute("iceData", Namespace="InformationConnectionsEngine.data", IsNullable=false)]
public class Root {
    
    private RootCurrentNode currentNodeField;
    
    private Node[] neighborsField;
    
    public RootCurrentNode currentNode {
        get {
            return this.currentNodeField;
        }
        set {
            this.currentNodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("node", IsNullable=false)]
    public Node[] neighbors {
        get {
            return this.neighborsField;
        }
        set {
            this.neighborsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="InformationConnectionsEngine.data")]
public class RootCurrentNode {
    
    private Node nodeField;
    
    private Link[] linkField;
    
    public Node node {
        get {
            return this.nodeField;
        }
        set {
            this.nodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("link")]
    public Link[] link {
        get {
            return this.linkField;
        }
        set {
            this.linkField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="InformationConnectionsEngine.data")]
public class Node {
    
    private Action[] actionsField;
    
    private NodeDrawingInformation drawingInformationField;
    
    private string refreshRateField;
    
    private string relativeSizeField;
    
    private string styleField;
    
    private string titleField;
    
    private string typeField;
    
    private string urlField;
    
    private string idField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable=false)]
    public Action[] actions {
        get {
            return this.actionsField;
        }
        set {
            this.actionsField = value;
        }
    }
    
    public NodeDrawingInformation drawingInformation {
        get {
            return this.drawingInformationField;
        }
        set {
            this.drawingInformationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
    public string refreshRate {
        get {
            return this.refreshRateField;
        }
        set {
            this.refreshRateField = value;
        }
    }
    
    public string relativeSize {
        get {
            return this.relativeSizeField;
        }
        set {
            this.relativeSizeField = value;
        }
    }
    
    public string style {
        get {
            return this.styleField;
        }
        set {
            this.styleField = value;
        }
    }
    
    public string title {
        get {
            return this.titleField;
        }
        set {
            this.titleField = value;
        }
    }
    
    public string type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public string url {
        get {
            return this.urlField;
        }
        set {
            this.urlField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="InformationConnectionsEngine.data")]
public class Action {
    
    private System.Xml.XmlElement[] anyField;
    
    private string idrefField;
    
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string idref {
        get {
            return this.idrefField;
        }
        set {
            this.idrefField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="InformationConnectionsEngine.data")]
public class Link {
    
    private Action[] actionsField;
    
    private LinkDrawingInformation drawingInformationField;
    
    private LinkGrammar grammarField;
    
    private float strengthField;
    
    private string styleField;
    
    private string idField;
    
    private string toField;
    
    private string fromField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable=false)]
    public Action[] actions {
        get {
            return this.actionsField;
        }
        set {
            this.actionsField = value;
        }
    }
    
    public LinkDrawingInformation drawingInformation {
        get {
            return this.drawingInformationField;
        }
        set {
            this.drawingInformationField = value;
        }
    }
    
    public LinkGrammar grammar {
        get {
            return this.grammarField;
        }
        set {
            this.grammarField = value;
        }
    }
    
    public float strength {
        get {
            return this.strengthField;
        }
        set {
            this.strengthField = value;
        }
    }
    
    public string style {
        get {
            return this.styleField;
        }
        set {
            this.styleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string to {
        get {
            return this.toField;
        }
        set {
            this.toField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string from {
        get {
            return this.fromField;
        }
        set {
            this.fromField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="InformationConnectionsEngine.data")]
public class LinkDrawingInformation {
    
    private System.Xml.XmlElement[] anyField;
    
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="InformationConnectionsEngine.data")]
public class LinkGrammar {
    
    private string verbField;
    
    private string complementField;
    
    public string verb {
        get {
            return this.verbField;
        }
        set {
            this.verbField = value;
        }
    }
    
    public string complement {
        get {
            return this.complementField;
        }
        set {
            this.complementField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="InformationConnectionsEngine.data")]
public class NodeDrawingInformation {
    
    private System.Xml.XmlElement[] anyField;
    
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
}
