<?xml version="1.0" encoding="utf-8"?>
<!-- Upgrades a solution of code base 1.0 to 2.0: the radio header is at version 2.0. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:c="http://galmevan.com/ns/beekit/codebase">
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/c:solution/@codebaseVersion">
    <xsl:attribute name="codebaseVersion">2.0</xsl:attribute>
  </xsl:template>
  <xsl:template match="c:component[@id='Radio']/c:files/c:file[@destination='Source/Radio.h']/@version">
    <xsl:attribute name="version">2.0</xsl:attribute>
  </xsl:template>
</xsl:stylesheet>
