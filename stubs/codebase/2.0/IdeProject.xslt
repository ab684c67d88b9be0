<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a project into an IDE project file listing its source files; a file whose includeCondition
     is false for the project is left out. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:c="http://galmevan.com/ns/beekit/codebase" xmlns:tools="http://galmevan.com/ns/beekit/tools"
                exclude-result-prefixes="c tools">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/c:project">
    <ideProject name="{@name}">
      <xsl:for-each select=".//c:file">
        <xsl:if test="tools:Evaluate_IncludeCondition(.)">
          <file path="{@destination}"/>
        </xsl:if>
      </xsl:for-each>
    </ideProject>
  </xsl:template>
</xsl:stylesheet>
